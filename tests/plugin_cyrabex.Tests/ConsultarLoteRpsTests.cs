using System.IO;
using nfsetipos;
using Xunit;

namespace plugin_cyrabex.Tests
{
    public class ConsultarLoteRpsTests
    {
        private const string CNPJ = "11222333000181";
        private readonly string pasta = Directory.CreateTempSubdirectory("cyrabex").FullName;

        private string Consulta(string protocolo, string arquivo)
        {
            BeltaroConsultarLoteRpsEnvio envio = new BeltaroConsultarLoteRpsEnvio();
            envio.Arquivo = arquivo;
            envio.ConsultarLoteRpsEnvio = new ConsultarLoteRpsEnvio();
            envio.ConsultarLoteRpsEnvio.Protocolo = protocolo;
            envio.ConsultarLoteRpsEnvio.Prestador = new tcIdentificacaoPrestador();
            envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj = new tcCpfCnpj();
            envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item = CNPJ;
            string resposta = null;
            new plugins.plugin_cyrabex().BeltaroConsultarLoteRps(envio, pasta, null, ref resposta);
            return resposta;
        }

        [Fact]
        public void SemProtocoloRespondeErro()
        {
            string resposta = Consulta("", "retorno1");
            Assert.Contains("<Situacao>2</Situacao>", resposta);
            Assert.Contains("<Codigo>E99</Codigo><Mensagem>Protocolo não foi informado!</Mensagem>", resposta);
        }
    }
}
