/*
 * Cancellation request body with the invoice to cancel and a cancellation code as elements, plus
 * an Id written as an XML attribute.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcInfPedidoCancelamento {
        
        public tcIdentificacaoNfse IdentificacaoNfse;
        
        public string CodigoCancelamento;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }
}
