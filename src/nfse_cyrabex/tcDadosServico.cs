/*
 * Service data for serialization. CodigoCnae is written only when CodigoCnaeSpecified is true,
 * while CodigoMunicipio has no such flag and is always written, as 0 when unset.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcDadosServico {
        
        public tcValores Valores;
        
        public string ItemListaServico;
        
        public int CodigoCnae;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoCnaeSpecified;
        
        public string CodigoTributacaoMunicipio;
        
        public string Discriminacao;
        
        public int CodigoMunicipio;
    }
}
