/*
 * Checks that RetornaURLs fills both URLs with the same shared-folder placeholder. It also checks
 * that the four operations the city does not offer return the integrator's not-implemented message
 * for their own names instead of throwing.
 */
using nfsecomum;
using nfsetipos;
using Xunit;

namespace plugin_cyrabex.Tests
{
    public class OperacoesTests
    {
        private readonly IPluginSolucao plugin = new plugins.plugin_cyrabex();

        [Fact]
        public void RetornaAsDuasUrls()
        {
            string producao = null;
            string homologacao = null;
            plugin.RetornaURLs(ref producao, ref homologacao);
            Assert.Equal("PASTA_COMPARTILHADA_NO_SERVIDOR", producao);
            Assert.Equal("PASTA_COMPARTILHADA_NO_SERVIDOR", homologacao);
        }

        [Fact]
        public void OperacoesQueAPrefeituraNaoOferece()
        {
            string sincrono = null, nfseRps = null, nfse = null, cancelar = null;
            // These calls get empty envios and the plain name pasta, and each must still return
            // its message.
            plugin.BeltaroEnviarLoteRpsSincrono(new BeltaroEnviarLoteRpsEnvio(), "pasta", null, 1, 0, ref sincrono);
            plugin.BeltaroConsultarNfseRps(new BeltaroConsultarNfseRpsEnvio(), "pasta", null, ref nfseRps);
            plugin.BeltaroConsultarNfse(new BeltaroConsultarNfseEnvio(), "pasta", null, ref nfse);
            plugin.BeltaroCancelarNfse(new BeltaroCancelarNfseEnvio(), "pasta", null, ref cancelar);
            Assert.Equal(Rotinas.OperacaoNaoImplementada("EnviarLoteRpsSincrono"), sincrono);
            Assert.Equal(Rotinas.OperacaoNaoImplementada("ConsultarNfseRps"), nfseRps);
            Assert.Equal(Rotinas.OperacaoNaoImplementada("ConsultarNfse"), nfse);
            Assert.Equal(Rotinas.OperacaoNaoImplementada("CancelarNfse"), cancelar);
        }
    }
}
