/*
 * Tests the plugin's lot query against return folders that it builds on disk. Before each test,
 * the constructor writes integrador_nfse.xml to the working directory, flagging one CNPJ with
 * numeroNotaPrefeitura n and the other with s. It also gives each CNPJ a Beltaro_Retorno_<cnpj>
 * folder holding outro.xml, an NFS-e for RPS 7, and a copy of the example nfse_rps1.xml. Consulta
 * loads the example query, overrides its files, protocol and CNPJ, and runs the query with the
 * temporary folder as url. Each case checks for Situacao 4 with the NFS-e found, or Situacao 2
 * with an E99 message.
 */
using System;
using System.IO;
using nfsecomum;
using nfsetipos;
using Xunit;

namespace plugin_cyrabex.Tests
{
    public class ConsultarLoteRpsTests : IDisposable
    {
        private const string CNPJ = "11222333000181";
        private const string CNPJ_NUMERO_PREFEITURA = "99888777000166";
        /// <summary>
        /// Each test gets its own temp folder, because xUnit builds a new instance per test and
        /// calls Dispose after it.
        /// </summary>
        private readonly string pasta = Directory.CreateTempSubdirectory("cyrabex").FullName;

        public ConsultarLoteRpsTests()
        {
            //configuracao do integrador, lida do diretorio de trabalho
            File.WriteAllText("integrador_nfse.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><integrador_nfse>"
                + "<prestador><cnpj>" + CNPJ + "</cnpj><numeroNotaPrefeitura>n</numeroNotaPrefeitura></prestador>"
                + "<prestador><cnpj>" + CNPJ_NUMERO_PREFEITURA + "</cnpj><numeroNotaPrefeitura>s</numeroNotaPrefeitura></prestador>"
                + "</integrador_nfse>");
            foreach (string cnpj in new string[] { CNPJ, CNPJ_NUMERO_PREFEITURA })
            {
                string retorno = Directory.CreateDirectory(pasta + "/Beltaro_Retorno_" + cnpj).FullName;
                File.WriteAllText(retorno + "/outro.xml", "<CompNfse><Nfse><InfNfse><Numero>202600000000122</Numero><CodigoVerificacao>X</CodigoVerificacao>"
                    + "<DataEmissao>2026-12-09T08:00:00</DataEmissao><IdentificacaoRps><Numero>7</Numero></IdentificacaoRps></InfNfse></Nfse></CompNfse>");
                File.Copy(Exemplos.Caminho("nfse_rps1.xml"), retorno + "/nfse_rps1.xml");
            }
        }

        public void Dispose()
        {
            Directory.Delete(pasta, true);
        }

        private string Consulta(string cnpj, string protocolo, string arquivo)
        {
            BeltaroConsultarLoteRpsEnvio envio = Exemplos.Le<BeltaroConsultarLoteRpsEnvio>("consultar_lote.xml");
            envio.Arquivo = arquivo;
            envio.ConsultarLoteRpsEnvio.Protocolo = protocolo;
            envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item = cnpj;
            IPluginSolucao plugin = new plugins.plugin_cyrabex();
            string resposta = null;
            plugin.BeltaroConsultarLoteRps(envio, pasta, null, ref resposta);
            return resposta;
        }

        [Theory]
        [InlineData(CNPJ, "123")]
        [InlineData(CNPJ_NUMERO_PREFEITURA, "202600000000123")]
        public void EncontraRpsNoSegundoArquivo(string cnpj, string numeroNfse)
        {
            // Arquivo lists file names without extension, joined by '|'. The part of the protocol
            // after the dot is the RPS number sought, so 1.1 must skip outro.xml (RPS 7) and match
            // RPS 1 in nfse_rps1.xml.
            string resposta = Consulta(cnpj, "1.1", "outro|nfse_rps1");
            Assert.Contains("<Situacao>4</Situacao>", resposta);
            // The expected NFS-e number follows the CNPJ's numeroNotaPrefeitura flag: 123 under n,
            // 202600000000123 under s.
            Assert.Contains("<InfNfse><Numero>" + numeroNfse + "</Numero><CodigoVerificacao>A1B2C3D4E</CodigoVerificacao><DataEmissao>2026-12-10T00:00:00</DataEmissao>", resposta);
            Assert.Contains("<IdentificacaoRps><Numero>1</Numero>", resposta);
        }

        [Theory]
        [InlineData("", "nfse_rps1", "Protocolo não foi informado!")]
        [InlineData("11", "nfse_rps1", "Protocolo informado incorreto!")]
        [InlineData("1.1", "ausente", "O aquivo 'ausente.xml', não foi encotrado no diretório (Beltaro_Retorno_" + CNPJ + ")!")]
        [InlineData("1.5", "outro|nfse_rps1", "O RPS de número 5, não foi encontrado nos arquivos informados!")]
        public void RespondeErro(string protocolo, string arquivo, string mensagem)
        {
            string resposta = Consulta(CNPJ, protocolo, arquivo);
            Assert.Contains("<Situacao>2</Situacao>", resposta);
            Assert.Contains("<Codigo>E99</Codigo><Mensagem>" + mensagem + "</Mensagem>", resposta);
        }
    }
}
