// Stand-in for the NFS-e integrator's library nfsecomum: only what the plug-in uses.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using nfsetipos;

namespace nfsecomum
{
    //Operacoes que o integrador chama no plugin de cada prefeitura
    public interface IPluginSolucao
    {
        void RetornaURLs(ref string producao, ref string homologacao);
        void BeltaroEnviarLoteRps(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroEnviarLoteRpsSincrono(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta);
        void BeltaroConsultarLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarNfseRps(BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarNfse(BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroCancelarNfse(BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
    }

    //Log do integrador: escreve na saida de erro
    public static class Log
    {
        public static void WriteLine(string linha)
        {
            Console.Error.WriteLine(linha);
        }
    }

    public static class Rotinas
    {
        //Resposta do integrador para uma operacao que o plugin da prefeitura nao oferece
        public static string OperacaoNaoImplementada(string operacao)
        {
            return "<ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>Operação " + operacao + " não implementada para esta prefeitura!</Mensagem><Correcao>Utilize outra operação.</Correcao></MensagemRetorno></ListaMensagemRetorno>";
        }
    }

    public static class ValidadorXml
    {
        //Valida o documento contra o schema xsd que fica no diretorio do programa; lanca excecao se nao for valido
        public static void ValidaXML(string ns, string xsd, XmlDocument documento)
        {
            StringBuilder erros = new StringBuilder();
            documento.Schemas.Add(ns, Path.Combine(AppContext.BaseDirectory, xsd));
            documento.Validate((origem, e) => erros.AppendLine(e.Severity + ": " + e.Message));
            if (erros.Length > 0)
                throw new XmlSchemaValidationException("XML inválido conforme " + xsd + ":" + Environment.NewLine + erros);
        }
    }
}
