/*
 * Places an empty class in the ABRASF XML namespace, without setting an XmlRoot.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcCancelamentoNfse {
    }
}
