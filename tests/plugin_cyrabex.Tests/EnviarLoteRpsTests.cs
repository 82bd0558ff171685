/*
 * Sends the example lot through the plugin with a temporary folder as url, then reads back the
 * lote1.xml it writes and checks the converted values with LINQ to XML. One test asserts the
 * success message, the prestador's return folder and the computed values of both RPS. The other
 * clears one RPS's Discriminacao and expects an exception naming that field, with no file written.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using nfsecomum;
using nfsetipos;
using Xunit;

namespace plugin_cyrabex.Tests
{
    public class EnviarLoteRpsTests : IDisposable
    {
        /// <summary>
        /// Elements of the written lot are in this namespace, so every Element and Descendants
        /// lookup must qualify its names with it.
        /// </summary>
        private static readonly XNamespace NS = "http://www.abrasf.org.br/nfse.xsd";
        private readonly string pasta = Directory.CreateTempSubdirectory("cyrabex").FullName;

        public void Dispose()
        {
            Directory.Delete(pasta, true);
        }

        private string Envia(BeltaroEnviarLoteRpsEnvio envio)
        {
            IPluginSolucao plugin = new plugins.plugin_cyrabex();
            string resposta = null;
            plugin.BeltaroEnviarLoteRps(envio, pasta, null, ref resposta);
            return resposta;
        }

        private static string Valor(XElement elemento, string nome)
        {
            // Takes the first matching descendant at any depth, so it throws rather than returning
            // an empty value when the name is absent.
            return elemento.Descendants(NS + nome).First().Value;
        }

        [Fact]
        public void GravaLoteConvertidoNaPasta()
        {
            string resposta = Envia(Exemplos.Le<BeltaroEnviarLoteRpsEnvio>("enviar_lote.xml"));

            string arquivo = pasta + "/lote1.xml";
            Assert.Contains("Arquivo " + arquivo + " gerado com sucesso", resposta);
            Assert.True(Directory.Exists(pasta + "/Beltaro_Retorno_11222333000181"));
            XElement lote = XDocument.Load(arquivo).Root.Element(NS + "LoteRps");
            Assert.Equal("00012345", lote.Element(NS + "InscricaoMunicipal").Value);
            XElement[] rps = lote.Descendants(NS + "InfRps").ToArray();
            Assert.Equal(2, rps.Length);

            //1000 - 100 de deducoes - 50 de desconto incondicionado; liquido sem PIS e COFINS, ISS nao retido
            Assert.Equal("850.00", Valor(rps[0], "BaseCalculo"));
            Assert.Equal("813.50", Valor(rps[0], "ValorLiquidoNfse"));
            Assert.Equal("0.05", Valor(rps[0], "Aliquota"));
            Assert.Equal("1", Valor(rps[0], "NaturezaOperacao"));
            Assert.Equal("00012345", Valor(rps[0].Element(NS + "Prestador"), "InscricaoMunicipal"));
            Assert.Equal("00000987", Valor(rps[0].Element(NS + "Tomador"), "InscricaoMunicipal"));

            //ISS retido sai do liquido; servico em outro municipio que o do prestador
            Assert.Equal("500.00", Valor(rps[1], "BaseCalculo"));
            Assert.Equal("482.50", Valor(rps[1], "ValorLiquidoNfse"));
            Assert.Equal("2", Valor(rps[1], "NaturezaOperacao"));
        }

        [Fact]
        public void RecusaRpsSemDiscriminacao()
        {
            BeltaroEnviarLoteRpsEnvio envio = Exemplos.Le<BeltaroEnviarLoteRpsEnvio>("enviar_lote.xml");
            envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[1].InfDeclaracaoPrestacaoServico.Servico.Discriminacao = null;

            Exception erro = Assert.ThrowsAny<Exception>(() => Envia(envio));
            Assert.Contains("Discriminacao", erro.Message);
            // The missing file shows that the whole lot is rejected before anything is written,
            // even though the first RPS is still valid.
            Assert.False(File.Exists(pasta + "/lote1.xml"));
        }
    }
}
