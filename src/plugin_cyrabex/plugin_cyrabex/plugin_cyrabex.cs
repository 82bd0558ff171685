/*
 * Turns NFS-e requests into local files instead of calls to a remote service, so the "url" each
 * operation receives is used as a directory path. Sending a batch converts the generic request
 * into the nfse_cyrabex types with ConverteEnviarLoteRpsEnvio, serializes it, validates it against
 * nfse_cyrabex.xsd and writes it as a file in that directory. Querying a batch reads return files
 * from the subfolder DIR_RETORNO plus the provider CNPJ. It matches the RPS number against the
 * protocol and builds the XML answer by string concatenation, using
 * CarregaParamNumeroNotaPrefeitura and retornaNumeroNfse to format the note number. The other
 * operations answer through Rotinas.OperacaoNaoImplementada, and no state is kept between calls
 * besides the constants.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.IO;
using nfsecomum;
using nfsetipos;
using nfse_cyrabex;
using System.Xml.Serialization;
using System.Security.AccessControl;

namespace plugins
{
    /// <summary>
    /// Implements IPluginSolucao; every Beltaro operation reports its result through the ref string
    /// resposta rather than a return value.
    /// </summary>
    public class plugin_cyrabex : IPluginSolucao
    {
        /// <summary>
        /// Appended to the first log line of each of the six Beltaro operations.
        /// </summary>
        private const string VERSAO = "v1.0.0 06/07/2015";
        /// <summary>
        /// Target namespace handed to ValidadorXml together with the nfse_cyrabex.xsd schema.
        /// </summary>
        private const string NAMESPACE = "http://www.abrasf.org.br/nfse.xsd";
        private const string CABECALHO = "<cabecalho xmlns=\"http://www.abrasf.org.br/nfse.xsd\" versao=\"2.00\"><versaoDados>2.00</versaoDados></cabecalho>";
        /// <summary>
        /// Prefix of the per-provider return folder: with url "X" and CNPJ "123" the folder is
        /// "X/Beltaro_Retorno_123".
        /// </summary>
        private const string DIR_RETORNO = "Beltaro_Retorno_";
        //****************** OPERACOES ************************
        public void RetornaURLs(ref string producao, ref string homologacao)
        {
            // Both environments get the same value, so the url later passed to the operations is a
            // folder path whichever environment is chosen.
            producao = "PASTA_COMPARTILHADA_NO_SERVIDOR";
            homologacao = "PASTA_COMPARTILHADA_NO_SERVIDOR";
        }
        
        /// <summary>
        /// Converts, serializes, validates and writes the batch to a file under url, then answers
        /// with a fixed success message naming that file.
        /// </summary>
        public void BeltaroEnviarLoteRps(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_cyrabex BeltaroEnviarLoteRps " + VERSAO);

            //Gera o novo arquivo
            nfse_cyrabex.EnviarLoteRpsEnvio envioConvertido = ConverteEnviarLoteRpsEnvio(envio);

            //Serializa o XML
            Stream stream = new MemoryStream(500 * 1024);
            XmlSerializer serializer =
                new XmlSerializer(typeof(nfse_cyrabex.EnviarLoteRpsEnvio));
            serializer.Serialize(stream, envioConvertido);
            // Serialize leaves the position at the end of the stream; without rewinding, Read
            // would copy no bytes.
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytesEnvio = new byte[stream.Length];
            stream.Read(bytesEnvio, 0, (int)stream.Length);
            // The bytes are decoded as UTF-8 so the text can be logged and parsed again into a
            // DOM.
            string tabelaEnvio = Encoding.UTF8.GetString(bytesEnvio);
            Log.WriteLine("ENVIO convertido\r\n" + tabelaEnvio);
            
            XmlDocument documento = new XmlDocument();
            // Reloading into an XmlDocument lets validation and the file output work on the same
            // DOM.
            documento.LoadXml(tabelaEnvio);                

            if (certificado != null)
            {
                
            }

            tabelaEnvio = documento.OuterXml;
            // Validation runs before the return folder and the output file are created.
            ValidadorXml.ValidaXML(NAMESPACE, "nfse_cyrabex.xsd", documento);

            // The provider CNPJ comes from the first RPS of the original list, so ListaRps must
            // contain at least one entry; Item holds the CPF or CNPJ text.
            String cnpjPrestador = envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Prestador.CpfCnpj.Item.Trim();
            // Creating the return folder here lets a later ConsultarLoteRps for this CNPJ find the
            // place where return files are expected.
            if (!Directory.Exists(url + "/" + DIR_RETORNO + cnpjPrestador))
                Directory.CreateDirectory(url + "/" + DIR_RETORNO + cnpjPrestador);
                
            //Gera o Diretorio e arquivo de saida
            String arquivoSaida = url + "/" + envio.Arquivo.Trim();
            // A name with no dot gets ".xml": "lote15" becomes "lote15.xml", while "lote15.txt" is
            // kept; the dot check looks at the untrimmed name.
            if (!envio.Arquivo.Contains("."))
            {
                arquivoSaida = arquivoSaida + ".xml";
            }
            Log.WriteLine("Caminho com arquivo = " + arquivoSaida);
            // This StreamWriter constructor overwrites a file of the same name and writes UTF-8.
            StreamWriter outFile = new StreamWriter(arquivoSaida);

            outFile.WriteLine(documento.OuterXml);
            outFile.Close();                    
            // The success text is built locally; code 00 means only that the file was written.
            resposta = "<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>00</Codigo><Mensagem>Arquivo " + arquivoSaida + " gerado com sucesso</Mensagem></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
        }
        
        /// <summary>
        /// Synchronous sending is not offered; the answer is the standard not-implemented message.
        /// </summary>
        public void BeltaroEnviarLoteRpsSincrono(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta)
        {
            Log.WriteLine("plugin_cyrabex BeltaroEnviarLoteRpsSincrono " + VERSAO);
            resposta = Rotinas.OperacaoNaoImplementada("EnviarLoteRpsSincrono");

        }

        /// <summary>
        /// Looks for the RPS named in the protocol inside the listed return files and answers with
        /// a situation 4 note or a situation 2 error list.
        /// </summary>
        public void BeltaroConsultarLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_cyrabex BeltaroConsultarLoteRps " + VERSAO);
            // The provider CNPJ chooses which return subfolder is searched.
            String cnpjPrestador = envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item.Trim();

            String mensagemRetorno = "";
            Boolean notaEncontrada = false;

            Log.WriteLine("Diretorio de Retorno: " + DIR_RETORNO + cnpjPrestador);
            Log.WriteLine("envio.Arquivo:" + envio.Arquivo);
            Log.WriteLine("Protocolo:" + envio.ConsultarLoteRpsEnvio.Protocolo);

            // The folder is created even for a query, so a first query for a new CNPJ finds an
            // empty folder instead of a missing one.
            if (!Directory.Exists(url + "/" + DIR_RETORNO + cnpjPrestador))
            {
                Directory.CreateDirectory(url + "/" + DIR_RETORNO + cnpjPrestador);
            }

            String[] arrayArquivos = null;

            // envio.Arquivo is a '|'-separated list of file names and must not be null, as it is
            // split right away.
            String nomeArquivos = envio.Arquivo;

            arrayArquivos = retornaArquivos(nomeArquivos);

            // The protocol is split on dots and its second part is the RPS number: "L1.123" gives
            // ["L1", "123"]; a null protocol gives an empty array.
            String[] protocolo = envio.ConsultarLoteRpsEnvio.Protocolo != null ? envio.ConsultarLoteRpsEnvio.Protocolo.Split('.') : new String[0];

            String numeroNota = "";
            String codigoVerificacao = "";
            String dataEmissao = "";
            String numeroRps = "";

            //retorna a consulta caso o protocolo seja diferente de null ou "" .. se for vazio retorna o erro que o protocolo é obrigatório ..
            if(envio.ConsultarLoteRpsEnvio.Protocolo != null && !envio.ConsultarLoteRpsEnvio.Protocolo.Equals("") )
            {      
                // A protocol without any dot has only one part, so no RPS number can be taken from
                // it.
                if(protocolo.Length < 2){   
                    mensagemRetorno = "<Codigo>E99</Codigo><Mensagem>Protocolo informado incorreto!</Mensagem><Correcao>Informe outro protocolo!</Correcao>";
                }else{
                    //percorre o array de arquivos de retorno
                    for (int x = 0; x < arrayArquivos.Length ; x++)
                    {
                        //verifica se o arquivo foi encontrado no path..
                        if (File.Exists(url + "/" + DIR_RETORNO + cnpjPrestador + "/" + arrayArquivos[x]))
                        {
                            // Each existing file is read in full; its first Numero element is
                            // taken as the note number and its second as the RPS number.
                            Log.WriteLine("Arquivo " + arrayArquivos[x] + ", encontrado com sucesso !");
                            XmlDocument documento = new XmlDocument();
                            // With no resolver, external DTDs or entities referenced by the return
                            // file are not fetched while loading.
                            documento.XmlResolver = null;
                            documento.Load(url + "/" + DIR_RETORNO + cnpjPrestador + "/" + arrayArquivos[x]);
                            // The "*" namespace matches these local names in any namespace, in
                            // document order; the file needs at least two Numero elements and one
                            // each of CodigoVerificacao and DataEmissao, or reading InnerText
                            // below fails.
                            XmlNodeList numeros = documento.GetElementsByTagName("Numero", "*");
                            XmlNodeList codigosVerificacao = documento.GetElementsByTagName("CodigoVerificacao", "*");
                            XmlNodeList datasEmissao = documento.GetElementsByTagName("DataEmissao", "*");
                         

                            numeroNota = numeros[0].InnerText;
                            codigoVerificacao = codigosVerificacao[0].InnerText;
                            dataEmissao = datasEmissao[0].InnerText;
                            numeroRps = numeros[1].InnerText;
                            
                            //verifica se o indentificador do arquivo é igual ao número do RPS (Que recebe o protocolo ) se for a consulta retorna com os dados..
                            if (numeroRps == protocolo[1]){
                                // Later files are still examined, and another matching file would
                                // replace this answer; the flag keeps the error envelope at the
                                // end from overwriting it.
                                resposta = retornoConsultaLote(numeroNota, codigoVerificacao, dataEmissao, numeroRps, envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item);
                                notaEncontrada = true;
                            }            

                            // se não retorna o erro de que o RPS não foi encontrado nos arquivos informados
                            if (notaEncontrada == false)
                            {
                                // retornoConsultarLoteErro clears mensagemRetorno first, so only
                                // the message of the last file that sets one survives.
                                retornoConsultarLoteErro(0, 0, protocolo[1], arrayArquivos[x], DIR_RETORNO + cnpjPrestador, ref mensagemRetorno);
                            }       
                        }
                        else
                        {
                            Log.WriteLine("Arquivo " + arrayArquivos[x] + ", não encontrado!");
                            // The empty RPS number selects the "file not found in folder" wording.
                            retornoConsultarLoteErro(0, 0, "", arrayArquivos[x], DIR_RETORNO + cnpjPrestador, ref mensagemRetorno);
                        }
                    }
                }   
            }else{
                // A null or empty protocol never reaches the file loop.
                mensagemRetorno = "<Codigo>E99</Codigo><Mensagem>Protocolo não foi informado!</Mensagem><Correcao>Informe o protocolo!</Correcao>";
            }
             
            // Reached when no file matched, which includes the missing protocol, the bad protocol
            // and the file-not-found cases.
            if (notaEncontrada == false)
            {
                // Situation 2 with the single last message placed inside one MensagemRetorno
                // element.
                resposta = "<ConsultarLoteRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Situacao>2</Situacao><ListaMensagemRetorno><MensagemRetorno>" + mensagemRetorno + "</MensagemRetorno></ListaMensagemRetorno></ConsultarLoteRpsResposta>";
            }
        }
        
        /// <summary>
        /// Like the query, cancel and sync operations, this answers with the not-implemented
        /// message without reading its arguments.
        /// </summary>
        public void BeltaroConsultarNfseRps(BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_cyrabex BeltaroConsultarNfseRps " + VERSAO);
            resposta = Rotinas.OperacaoNaoImplementada("ConsultarNfseRps");
        }
        
        public void BeltaroConsultarNfse(BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_cyrabex BeltaroConsultarNfse " + VERSAO);
            resposta = Rotinas.OperacaoNaoImplementada("ConsultarNfse");
        }
        
        public void BeltaroCancelarNfse(BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_cyrabex BeltaroCancelarNfse " + VERSAO);
            resposta = Rotinas.OperacaoNaoImplementada("CancelarNfse");
        }

        
        /// <summary>
        /// Returns an empty string without looking at its arguments.
        /// </summary>
        private string ConsultarSituacaoLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado)
        {
            String retorno = "";
            return retorno;
        }

        /// <summary>
        /// Builds the nfse_cyrabex batch from the generic one, carrying over identification,
        /// values, provider and customer data, and computing the calculation base and net value.
        /// </summary>
        public nfse_cyrabex.EnviarLoteRpsEnvio ConverteEnviarLoteRpsEnvio(BeltaroEnviarLoteRpsEnvio orig)
        {
            //Documentação:
            //http://www.abrasf.org.br/abrasf/arquivos/NFS-e%20-%20Versao%203%20-%20Schemas%20(2).zip
            //NfseXML_ABRASF_v3_Documentacao.pdf
            nfse_cyrabex.EnviarLoteRpsEnvio dest = new nfse_cyrabex.EnviarLoteRpsEnvio();

            //Normaliza o objeto
            dest.LoteRps = new nfse_cyrabex.tcLoteRps();
            dest.LoteRps.Id = orig.EnviarLoteRpsEnvio.LoteRps.Id;
            // The batch version is fixed to "1.00" rather than copied.
            dest.LoteRps.versao = "1.00";
            dest.LoteRps.NumeroLote = orig.EnviarLoteRpsEnvio.LoteRps.NumeroLote;
            
            // The CPF/CNPJ choice is flattened here: whichever document Item holds goes into Cnpj.
            dest.LoteRps.Cnpj = orig.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item;
            dest.LoteRps.InscricaoMunicipal = orig.EnviarLoteRpsEnvio.LoteRps.InscricaoMunicipal;
            // Short registrations are left-padded with zeros to 8 characters, "12345" becoming
            // "00012345"; longer ones are kept, and the value must not be null.
            if (dest.LoteRps.InscricaoMunicipal.Length < 8)
                dest.LoteRps.InscricaoMunicipal = dest.LoteRps.InscricaoMunicipal.PadLeft(8, '0');

            dest.LoteRps.QuantidadeRps = orig.EnviarLoteRpsEnvio.LoteRps.QuantidadeRps;
            // The array and the loop use QuantidadeRps, and the loop also indexes the source
            // ListaRps with it, so the source must hold at least that many RPS.
            dest.LoteRps.ListaRps = new nfse_cyrabex.tcRps[dest.LoteRps.QuantidadeRps];
            for (int i = 0; i < dest.LoteRps.QuantidadeRps; i++)
			{
                dest.LoteRps.ListaRps[i] = new nfse_cyrabex.tcRps();
                dest.LoteRps.ListaRps[i].InfRps = new nfse_cyrabex.tcInfRps();
                nfse_cyrabex.tcInfRps infRps = dest.LoteRps.ListaRps[i].InfRps;
                nfsetipos.tcInfDeclaracaoPrestacaoServico infSvc = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico;

                infRps.IdentificacaoRps = new nfse_cyrabex.tcIdentificacaoRps();
                nfse_cyrabex.tcIdentificacaoRps rps = infRps.IdentificacaoRps;
                nfsetipos.tcInfRps rpsOrig = infSvc.Rps;

                infRps.Servico = new nfse_cyrabex.tcDadosServico();
                nfse_cyrabex.tcDadosServico servico = infRps.Servico;
                nfsetipos.tcDadosServico svcOrig = infSvc.Servico;

                rps.Numero = rpsOrig.IdentificacaoRps.Numero;
                rps.Serie = rpsOrig.IdentificacaoRps.Serie;
                rps.Tipo = rpsOrig.IdentificacaoRps.Tipo;
                infRps.DataEmissao = rpsOrig.DataEmissao;
                infRps.Status = rpsOrig.Status;
                
                // Substitution data is not carried over.
                infRps.RpsSubstituido = null;

                // Each value is copied together with its Specified flag, which XmlSerializer uses
                // to decide whether a value-type element is written.
                infRps.RegimeEspecialTributacaoSpecified = infSvc.RegimeEspecialTributacaoSpecified;
                infRps.RegimeEspecialTributacao = infSvc.RegimeEspecialTributacao;
                infRps.OptanteSimplesNacional = infSvc.OptanteSimplesNacional;
                
                servico.Valores = new nfse_cyrabex.tcValores();
                nfse_cyrabex.tcValores valores = servico.Valores;
                nfsetipos.tcValoresDeclaracaoServico svcValores = svcOrig.Valores;

                valores.ValorServicos = svcValores.ValorServicos;
                valores.ValorDeducoes = svcValores.ValorDeducoes;
                valores.ValorDeducoesSpecified = svcValores.ValorDeducoesSpecified;
                valores.ValorPis = svcValores.ValorPis;
                valores.ValorPisSpecified = svcValores.ValorPisSpecified;
                valores.ValorCofins = svcValores.ValorCofins;
                valores.ValorCofinsSpecified = svcValores.ValorCofinsSpecified;
                valores.ValorInss = svcValores.ValorInss;
                valores.ValorInssSpecified = svcValores.ValorInssSpecified;
                valores.ValorIr = svcValores.ValorIr;
                valores.ValorIrSpecified = svcValores.ValorIrSpecified;
                valores.ValorCsll = svcValores.ValorCsll;
                valores.ValorCsllSpecified = svcValores.ValorCsllSpecified;
                valores.OutrasRetencoes = svcValores.OutrasRetencoes;
                valores.OutrasRetencoesSpecified = svcValores.OutrasRetencoesSpecified;
                valores.ValorIss = svcValores.ValorIss;
                valores.ValorIssSpecified = svcValores.ValorIssSpecified;
                // The source rate is divided by 100 before it is written.
                valores.Aliquota = svcValores.Aliquota / 100;
                valores.AliquotaSpecified = svcValores.AliquotaSpecified;
                valores.DescontoIncondicionado = svcValores.DescontoIncondicionado;
                valores.DescontoIncondicionadoSpecified = svcValores.DescontoIncondicionadoSpecified;
                valores.DescontoCondicionado = svcValores.DescontoCondicionado;
                valores.DescontoCondicionadoSpecified = svcValores.DescontoCondicionadoSpecified;
                // IssRetido is read from the service itself, not from its Valores block.
                valores.IssRetido = svcOrig.IssRetido;
                // Base = services minus deductions and unconditional discount, each only when
                // flagged: 1000 with deductions 100 and discount 50 gives 850.
                valores.BaseCalculo = svcValores.ValorServicos;
                if (svcValores.ValorDeducoesSpecified)
                	valores.BaseCalculo -= svcValores.ValorDeducoes;
                if (svcValores.DescontoIncondicionadoSpecified)
                	valores.BaseCalculo -= svcValores.DescontoIncondicionado;
                valores.BaseCalculoSpecified = true;
                valores.ValorLiquidoNfse = valores.BaseCalculo;
                valores.ValorLiquidoNfseSpecified = true;
                // The five federal withholdings are subtracted whatever their Specified flags say,
                // so an unflagged one counts with the value it holds; conditional discount is not
                // subtracted.
                valores.ValorLiquidoNfse -= valores.ValorPis + valores.ValorCsll + valores.ValorInss + valores.ValorIr + valores.ValorCofins;

                // Only IssRetido 1 also removes ISS: base 850, PIS 5, COFINS 20, ISS 42.5 gives
                // 825, then 782.5.
                if (valores.IssRetido == 1)
                    valores.ValorLiquidoNfse -= valores.ValorIss;
                
                servico.ItemListaServico = svcOrig.ItemListaServico;
                servico.CodigoCnaeSpecified = svcOrig.CodigoCnaeSpecified;
                servico.CodigoCnae = svcOrig.CodigoCnae;
                servico.CodigoTributacaoMunicipio = svcOrig.CodigoTributacaoMunicipio;
                servico.Discriminacao = svcOrig.Discriminacao;
                servico.CodigoMunicipio = svcOrig.CodigoMunicipio;

                // The nature starts as the ISS exigibility and becomes 2 whenever the service
                // municipality differs from the provider's address municipality in
                // ComplementoLote.
                infRps.NaturezaOperacao = svcOrig.ExigibilidadeISS;
                if (servico.CodigoMunicipio != orig.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio)
                	infRps.NaturezaOperacao = 2;

                // IncentivadorCultural is written as the fixed value 2 for every RPS.
                infRps.IncentivadorCultural = 2;
                
                infRps.Prestador = new nfse_cyrabex.tcIdentificacaoPrestador();
                // The provider is read from each RPS declaration, not from the batch header, and
                // gets the same 8-character padding.
                infRps.Prestador.Cnpj = infSvc.Prestador.CpfCnpj.Item;
                infRps.Prestador.InscricaoMunicipal = infSvc.Prestador.InscricaoMunicipal;
                if (infRps.Prestador.InscricaoMunicipal.Length < 8)
                    infRps.Prestador.InscricaoMunicipal = infRps.Prestador.InscricaoMunicipal.PadLeft(8, '0');

                nfse_cyrabex.tcDadosTomador tomador = new nfse_cyrabex.tcDadosTomador();
                infRps.Tomador = tomador;
                nfsetipos.tcDadosTomador tomadorOrig = infSvc.Tomador;

                // Identification is built only when the source has one; a CNPJ choice stays Cnpj
                // and any other choice becomes Cpf.
                if (tomadorOrig.IdentificacaoTomador != null)
                {
                    tomador.IdentificacaoTomador = new nfse_cyrabex.tcIdentificacaoTomador();

                    //CPF/CNPJ do tomador
                    if (tomadorOrig.IdentificacaoTomador.CpfCnpj != null)
                    {
                        tomador.IdentificacaoTomador.CpfCnpj = new nfse_cyrabex.tcCpfCnpj();
                        tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = tomadorOrig.IdentificacaoTomador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_cyrabex.ItemChoiceType1.Cnpj : nfse_cyrabex.ItemChoiceType1.Cpf;
                        tomador.IdentificacaoTomador.CpfCnpj.Item = tomadorOrig.IdentificacaoTomador.CpfCnpj.Item;
                    }
                    // The customer registration is copied only when the customer's municipality
                    // equals the service municipality and the value is non-empty, padded to 8
                    // characters.
                    if (tomadorOrig.Endereco != null && servico.CodigoMunicipio == tomadorOrig.Endereco.CodigoMunicipio)
                    {
                        if (tomadorOrig.IdentificacaoTomador.InscricaoMunicipal != null && !tomadorOrig.IdentificacaoTomador.InscricaoMunicipal.Equals(""))
                        {
                            tomador.IdentificacaoTomador.InscricaoMunicipal = tomadorOrig.IdentificacaoTomador.InscricaoMunicipal;
                            if (tomador.IdentificacaoTomador.InscricaoMunicipal.Length < 8)
                                tomador.IdentificacaoTomador.InscricaoMunicipal = tomador.IdentificacaoTomador.InscricaoMunicipal.PadLeft(8, '0');
                        }
                    }
                }
                
                // The company name is copied even when no identification or address exists.
                tomador.RazaoSocial = tomadorOrig.RazaoSocial;

                if (tomadorOrig.Endereco != null)
                {
                    tomador.Endereco = new nfse_cyrabex.tcEndereco();
                    if (tomadorOrig.Endereco.Endereco != null)
                        tomador.Endereco.Endereco = tomadorOrig.Endereco.Endereco;
                    if (tomadorOrig.Endereco.Numero != null)
                        tomador.Endereco.Numero = tomadorOrig.Endereco.Numero;
                    if (tomadorOrig.Endereco.Complemento != null)
                        tomador.Endereco.Complemento = tomadorOrig.Endereco.Complemento;
                    if (tomadorOrig.Endereco.Bairro != null)
                        tomador.Endereco.Bairro = tomadorOrig.Endereco.Bairro;
                    // The Specified flag is copied only for a non-zero code, so a zero code keeps
                    // the flag at false while the code itself is always copied.
                    if (tomadorOrig.Endereco.CodigoMunicipio != 0)
                        tomador.Endereco.CodigoMunicipioSpecified = tomadorOrig.Endereco.CodigoMunicipioSpecified;
                    tomador.Endereco.CodigoMunicipio = tomadorOrig.Endereco.CodigoMunicipio;
                    if (tomadorOrig.Endereco.Uf != null)
                        tomador.Endereco.Uf = tomadorOrig.Endereco.Uf;
                    if (tomadorOrig.Endereco.Cep != null)
                    {
                        // Int32.Parse accepts only a plain integer, so a CEP written with a
                        // hyphen, such as "01310-100", throws FormatException.
                        tomador.Endereco.Cep = Int32.Parse(tomadorOrig.Endereco.Cep);
                        tomador.Endereco.CepSpecified = true;
                    }
                    else
                        tomador.Endereco.CepSpecified = false;
                }
            
                // Only phone and e-mail are carried into the contact.
                if (tomadorOrig.Contato != null)
                {
                    tomador.Contato = new nfse_cyrabex.tcContato();
                	tomador.Contato.Telefone = tomadorOrig.Contato.Telefone;
                	tomador.Contato.Email = tomadorOrig.Contato.Email;
                }

                // No intermediary is carried over.
                infRps.IntermediarioServico = null;
            }
            return dest;
        }
        
        /// <summary>
        /// Returns a new empty response without reading orig, as do the other Converte methods
        /// below that only create dest.
        /// </summary>
        private nfsetipos.EnviarLoteRpsResposta ConverteEnviarLoteRpsResposta(nfse_cyrabex.EnviarLoteRpsResposta orig)
        {
            nfsetipos.EnviarLoteRpsResposta dest = new nfsetipos.EnviarLoteRpsResposta();
            return dest;
        }
        
        public nfse_cyrabex.ConsultarLoteRpsEnvio ConverteConsultarLoteRpsEnvio(BeltaroConsultarLoteRpsEnvio orig)
        {
            nfse_cyrabex.ConsultarLoteRpsEnvio dest = new nfse_cyrabex.ConsultarLoteRpsEnvio();
            return dest;
        }
        
        public nfsetipos.ConsultarLoteRpsResposta ConverteConsultarLoteRpsResposta(nfse_cyrabex.ConsultarLoteRpsResposta orig)
        {
            nfsetipos.ConsultarLoteRpsResposta dest = new nfsetipos.ConsultarLoteRpsResposta();
            return dest;
        }
        
        public nfse_cyrabex.ConsultarNfseRpsEnvio ConverteConsultarNfseRpsEnvio(BeltaroConsultarNfseRpsEnvio orig)
        {
            nfse_cyrabex.ConsultarNfseRpsEnvio dest = new nfse_cyrabex.ConsultarNfseRpsEnvio();
            return dest;
        }
        
        /// <summary>
        /// Fills Item only when orig.Item is exactly nfse_cyrabex.tcCompNfse, since GetType
        /// equality excludes subclasses; orig.Item must not be null.
        /// </summary>
        public nfsetipos.ConsultarNfseRpsResposta ConverteConsultarNfseRpsResposta(nfse_cyrabex.ConsultarNfseRpsResposta orig)
        {
            nfsetipos.ConsultarNfseRpsResposta dest = new nfsetipos.ConsultarNfseRpsResposta();
            if (orig.Item.GetType() == typeof(nfse_cyrabex.tcCompNfse))
            {
                nfsetipos.tcCompNfse compOrig = new nfsetipos.tcCompNfse();
                compOrig.Nfse = new nfsetipos.tcNfse();
                compOrig.Nfse.InfNfse = new nfsetipos.tcInfNfse();
            
                nfse_cyrabex.tcInfNfse nfseOrig = ((nfse_cyrabex.tcCompNfse)orig.Item).Nfse.InfNfse;
                nfsetipos.tcInfNfse nfseDest = compOrig.Nfse.InfNfse;

                // The empty InfNfse skeleton is created first so ConverteNfse can write into an
                // existing object.
                ConverteNfse(nfseOrig, nfseDest);
                               
                dest.Item = compOrig;
            }
            return dest;
        }
        
        public nfse_cyrabex.ConsultarNfseFaixaEnvio ConverteConsultarNfseEnvio(BeltaroConsultarNfseEnvio orig)
        {
            nfse_cyrabex.ConsultarNfseFaixaEnvio dest = new nfse_cyrabex.ConsultarNfseFaixaEnvio();

            return dest;
        }
        
        public nfsetipos.ConsultarNfseFaixaResposta ConverteConsultarNfseResposta(nfse_cyrabex.ConsultarNfseFaixaResposta orig)
        {
            nfsetipos.ConsultarNfseFaixaResposta dest = new nfsetipos.ConsultarNfseFaixaResposta();
            return dest;
        }
        
        public nfse_cyrabex.CancelarNfseEnvio ConverteCancelarNfseEnvio(BeltaroCancelarNfseEnvio orig)
        {
            nfse_cyrabex.CancelarNfseEnvio dest = new nfse_cyrabex.CancelarNfseEnvio();
            return dest;
        }
        
        public nfsetipos.CancelarNfseResposta ConverteCancelarNfseResposta(nfse_cyrabex.CancelarNfseResposta orig)
        {
            nfsetipos.CancelarNfseResposta dest = new nfsetipos.CancelarNfseResposta();
            return dest;
        }
        
        //************************************ MÉTODOS AUXILIARES ****************************
        private void ConverteListaMensagemRetorno(nfse_cyrabex.ListaMensagemRetorno orig, nfsetipos.ListaMensagemRetorno dest)
        {
            // With no messages, dest is left exactly as it was passed in.
            if (orig.MensagemRetorno == null || orig.MensagemRetorno.Length == 0) return;

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.MensagemRetorno.Length];
            for (int i = 0; i < orig.MensagemRetorno.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetorno[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetorno[i].Mensagem;
                dest.MensagemRetorno[i].Correcao = orig.MensagemRetorno[i].Correcao;
            }
        }

        /// <summary>
        /// Each source message must have IdentificacaoRps, as its number, series and type are
        /// copied into a new identification.
        /// </summary>
        private void ConverteListaMensagemRetornoLote(nfse_cyrabex.ListaMensagemRetornoLote orig, nfsetipos.ListaMensagemRetornoLote dest)
        {
            if (orig.MensagemRetorno == null || orig.MensagemRetorno.Length == 0) return;

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetornoLote[orig.MensagemRetorno.Length];
            for (int i = 0; i < orig.MensagemRetorno.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetornoLote();
                dest.MensagemRetorno[i].IdentificacaoRps = new nfsetipos.tcIdentificacaoRps();
                dest.MensagemRetorno[i].IdentificacaoRps.Numero = orig.MensagemRetorno[i].IdentificacaoRps.Numero;
                dest.MensagemRetorno[i].IdentificacaoRps.Serie = orig.MensagemRetorno[i].IdentificacaoRps.Serie;
                dest.MensagemRetorno[i].IdentificacaoRps.Tipo = orig.MensagemRetorno[i].IdentificacaoRps.Tipo;
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetorno[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetorno[i].Mensagem;
            }
        }
        
        private void ConverteNfse(nfse_cyrabex.tcInfNfse nfseOrig, nfsetipos.tcInfNfse nfseDest)
        {
        }

        /// <summary>
        /// Builds the situation 4 answer; unless the prefeitura-number parameter is "s" for this
        /// CNPJ, the note number is shortened by retornaNumeroNfse.
        /// </summary>
        private string retornoConsultaLote(string numeroNfse, string codigoVer, string dataEmissao, string numeroRps, string cnpj)
        {   
            if (!CarregaParamNumeroNotaPrefeitura(cnpj))
            {
                numeroNfse = retornaNumeroNfse(numeroNfse);
            }
                                               
            // The date is parsed with the current culture and its time is replaced by T00:00:00;
            // the result serves as note date, RPS date and competence.
            dataEmissao = Convert.ToDateTime(dataEmissao).ToString("yyyy-MM-dd") + "T00:00:00";

            // Series "U", type 1, status 0 and both zero flags are fixed text, not read from the
            // return file.
            return "<ConsultarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Situacao>4</Situacao><ListaNfse><CompNfse><Nfse><InfNfse><Numero>" + numeroNfse + "</Numero><CodigoVerificacao>" + codigoVer + "</CodigoVerificacao><DataEmissao>" + dataEmissao + "</DataEmissao><DeclaracaoPrestacaoServico><InfDeclaracaoPrestacaoServico><Rps><IdentificacaoRps><Numero>" + numeroRps + "</Numero><Serie>U</Serie><Tipo>1</Tipo></IdentificacaoRps><DataEmissao>" + dataEmissao + "</DataEmissao> <Status>0</Status></Rps><Competencia>" + dataEmissao + "</Competencia><OptanteSimplesNacional>0</OptanteSimplesNacional><IncentivoFiscal>0</IncentivoFiscal></InfDeclaracaoPrestacaoServico></DeclaracaoPrestacaoServico></InfNfse></Nfse></CompNfse></ListaNfse></ConsultarLoteRpsResposta>";
        }

        private String[] retornaArquivos(String nomeArquivos)
        {
            // Each name without a dot gets ".xml": "a|b.txt" yields "a.xml" and "b.txt"; an empty
            // list still gives one empty name, which becomes ".xml".
            String[] arrayArquivos = nomeArquivos.Split('|');
            Log.WriteLine("Numero Arquivos:" + arrayArquivos.Length);
            for (int x = 0; x < arrayArquivos.Length; x++)
            {
                if (!arrayArquivos[x].Contains(".")) arrayArquivos[x] = arrayArquivos[x] + ".xml";
                Log.WriteLine("ARQUIVO(" + (x + 1) + "):" + arrayArquivos[x]);
            }
            return arrayArquivos;
        }

        /// <summary>
        /// Always replaces mensagemRetorno; the registration branch needs inscricaoMunicipalArquivo
        /// above 0, and both calls in this class pass 0, so they get the file-missing or
        /// RPS-missing text depending on NumeroRps.
        /// </summary>
        private void retornoConsultarLoteErro(int inscricaoMunicipalArquivo, int inscricaoMunicipalPrestador, String NumeroRps, String arquivo, String diretorio, ref String mensagemRetorno)
        {
            mensagemRetorno = "";
            if (inscricaoMunicipalArquivo > 0)
            {
                mensagemRetorno += "<Codigo>E99</Codigo><Mensagem>Inscrição Municipal " + inscricaoMunicipalArquivo + " com o RPS de número " + NumeroRps + " encontrado, não corresponde a inscrição Municipal do Prestador: " + inscricaoMunicipalPrestador + "!</Mensagem><Correcao>Pesquise novamente esse RPS em um outro arquivo verificando a inscrição Municipal correta!</Correcao>";
            }
            else
            {
                if (NumeroRps.Equals(""))
                {
                    mensagemRetorno += "<Codigo>E99</Codigo><Mensagem>O aquivo '" + arquivo + "', não foi encotrado no diretório (" + diretorio + ")!</Mensagem><Correcao>Pesquise novamente um arquivo que exista no diretório (" + diretorio + ").</Correcao>";
                }
                else mensagemRetorno += "<Codigo>E99</Codigo><Mensagem>O RPS de número " + NumeroRps + ", não foi encontrado nos arquivos informados!</Mensagem><Correcao>Pesquise novamente esse RPS em outros arquivos!</Correcao>";
            }
        }

        //Método que carrega o parametro numeroNotaPrefeitura do arquivo XML definido como parametro para o plugin..
        public static Boolean CarregaParamNumeroNotaPrefeitura(String cnpj)
        {
            // Reads integrador_nfse.xml from the process working directory on every call.
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load("integrador_nfse.xml");
            // Takes the second top-level node as the root, which assumes the file begins with an
            // XML declaration followed by the root element.
            XmlNode documento = xmlDocument.FirstChild.NextSibling;

            String NumNotaPrefFormatada = "";
            foreach (XmlNode elemento in documento)
            {
                XmlNode noFilho = elemento.FirstChild;

                // An entry matches when its first child's text equals the CNPJ exactly; it must
                // then have at least one more child, since the loop reads LocalName before testing
                // for null.
                if (noFilho.InnerText.Equals(cnpj))
                {
                    noFilho = noFilho.NextSibling;
                    do
                    {
                        // Later matches overwrite earlier ones, so the last numeroNotaPrefeitura
                        // found for the CNPJ wins.
                        if (noFilho.LocalName.Equals("numeroNotaPrefeitura")) NumNotaPrefFormatada = noFilho.InnerText;

                        noFilho = noFilho.NextSibling;
                    } while (noFilho != null);
                }
            }
            // Only the exact lowercase "s" counts as true; a missing entry or parameter gives
            // false.
            return NumNotaPrefFormatada.Equals("s");
        }

        //Método utilizado para retornar o numero da Nota Fiscal sem os 4 primeiros dígitos quando ele tiver mais de 11 dígitos..
        public static String retornaNumeroNfse(String numeroNfse)
        {
            // An empty string gives "0". The length check uses the trimmed text, while Substring
            // cuts the untrimmed one.
            int x = 0;
            // Over 11 characters, the first four are dropped and leading zeros vanish through
            // long.Parse: "999900000123" becomes 123.
            if (numeroNfse.Trim().Length > 11) numeroNfse = long.Parse(numeroNfse.Substring(4)) + "";
            // The final value must fit an int, so a 10-digit number such as "3000000000" throws
            // OverflowException.
            if (numeroNfse != null && numeroNfse != "") x = int.Parse(numeroNfse);
            return x + "";
        }
    }
}
