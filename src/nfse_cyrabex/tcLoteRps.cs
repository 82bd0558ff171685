/*
 * Batch of RPS with lot number, Cnpj, municipal registration, a count and the list, where Id and
 * versao are written as attributes.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcLoteRps {
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroLote;
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
        
        /// <summary>
        /// Set independently of ListaRps; nothing here keeps it equal to ListaRps.Length.
        /// </summary>
        public int QuantidadeRps;
        
        /// <summary>
        /// Written as a ListaRps wrapper with one Rps element per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Rps", IsNullable=false)]
        public tcRps[] ListaRps;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string versao;
    }
}
