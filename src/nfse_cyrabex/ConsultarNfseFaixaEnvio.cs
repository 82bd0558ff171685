/*
 * Maps an empty class to a ConsultarNfseFaixaEnvio root element in the ABRASF NFS-e namespace for
 * XmlSerializer.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public class ConsultarNfseFaixaEnvio {
    }
}
