using System;
using System.IO;
using System.Xml.Serialization;

namespace plugin_cyrabex.Tests
{
    //Le os envios de exemplo de stubs/integrador/exemplos como o integrador os le
    public static class Exemplos
    {
        public static string Caminho(string arquivo)
        {
            // The examples are read from beside the test binary, so they must be copied to the
            // build output.
            return Path.Combine(AppContext.BaseDirectory, "exemplos", arquivo);
        }

        public static T Le<T>(string arquivo)
        {
            using (StreamReader leitor = new StreamReader(Caminho(arquivo)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(leitor);
            }
        }
    }
}
