/*
 * Issued invoice wrapper: the invoice body, any number of Signature elements in the XML Signature
 * namespace written without a wrapper, and a versao attribute.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcNfse {
        
        public tcInfNfse InfNfse;
        
        [System.Xml.Serialization.XmlElementAttribute("Signature", Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType[] Signature;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string versao;
    }
}
