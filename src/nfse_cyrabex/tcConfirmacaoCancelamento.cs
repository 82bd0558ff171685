/*
 * Cancellation confirmation holding the request and a timestamp as child elements, with Id written
 * as an XML attribute.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcConfirmacaoCancelamento {
        
        public tcPedidoCancelamento Pedido;
        
        public System.DateTime DataHora;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }
}
