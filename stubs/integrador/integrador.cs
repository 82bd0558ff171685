// Stand-in for the NFS-e integrator, the host program that loads the city's plug-in:
// reads the operation's Envio from an XML file, calls the plug-in with the shared folder as its url
// and prints the resposta.
using System;
using System.IO;
using System.Xml.Serialization;
using nfsecomum;
using nfsetipos;

namespace integrador
{
    public static class Programa
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Uso: integrador <Operacao> <pasta> [envio.xml]");
                Console.Error.WriteLine("Operações: RetornaURLs, EnviarLoteRps, EnviarLoteRpsSincrono, ConsultarLoteRps, ConsultarNfseRps, ConsultarNfse, CancelarNfse");
                return 2;
            }
            string operacao = args[0];
            string pasta = args[1];
            string arquivoEnvio = args.Length > 2 ? args[2] : null;

            IPluginSolucao plugin = new plugins.plugin_cyrabex();
            string resposta = null;
            try
            {
                switch (operacao)
                {
                    case "RetornaURLs":
                        string producao = null;
                        string homologacao = null;
                        plugin.RetornaURLs(ref producao, ref homologacao);
                        resposta = "producao: " + producao + Environment.NewLine + "homologacao: " + homologacao;
                        break;
                    case "EnviarLoteRps":
                        plugin.BeltaroEnviarLoteRps(LeEnvio<BeltaroEnviarLoteRpsEnvio>(arquivoEnvio, false), pasta, null, ref resposta);
                        break;
                    case "EnviarLoteRpsSincrono":
                        plugin.BeltaroEnviarLoteRpsSincrono(LeEnvio<BeltaroEnviarLoteRpsEnvio>(arquivoEnvio, false), pasta, null, 1, 0, ref resposta);
                        break;
                    case "ConsultarLoteRps":
                        plugin.BeltaroConsultarLoteRps(LeEnvio<BeltaroConsultarLoteRpsEnvio>(arquivoEnvio, false), pasta, null, ref resposta);
                        break;
                    case "ConsultarNfseRps":
                        plugin.BeltaroConsultarNfseRps(LeEnvio<BeltaroConsultarNfseRpsEnvio>(arquivoEnvio, true), pasta, null, ref resposta);
                        break;
                    case "ConsultarNfse":
                        plugin.BeltaroConsultarNfse(LeEnvio<BeltaroConsultarNfseEnvio>(arquivoEnvio, true), pasta, null, ref resposta);
                        break;
                    case "CancelarNfse":
                        plugin.BeltaroCancelarNfse(LeEnvio<BeltaroCancelarNfseEnvio>(arquivoEnvio, true), pasta, null, ref resposta);
                        break;
                    default:
                        Console.Error.WriteLine("Operação desconhecida: " + operacao);
                        return 2;
                }
            }
            catch (Exception e)
            {
                for (Exception erro = e; erro != null; erro = erro.InnerException)
                    Console.Error.WriteLine("ERRO: " + erro.Message);
                return 1;
            }
            Console.WriteLine(resposta);
            return 0;
        }

        //Le o envio da operacao do arquivo XML; as operacoes que nao leem nada dele aceitam um envio vazio
        private static T LeEnvio<T>(string arquivo, bool envioVazio) where T : new()
        {
            if (arquivo == null)
            {
                if (envioVazio) return new T();
                throw new ArgumentException("Informe o arquivo XML do envio (" + typeof(T).Name + ").");
            }
            using (StreamReader leitor = new StreamReader(arquivo))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(leitor);
            }
        }
    }
}
