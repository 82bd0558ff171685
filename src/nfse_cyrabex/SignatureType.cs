/*
 * Maps an empty class to a root element named Signature, not the class name, in the XML-DSig
 * namespace.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("Signature", Namespace="http://www.w3.org/2000/09/xmldsig#", IsNullable=false)]
    public class SignatureType {
    }
}
