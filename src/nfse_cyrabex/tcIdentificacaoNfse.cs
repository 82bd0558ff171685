/*
 * Identifies an invoice by number, Cnpj, municipal registration and municipality code. Numero is
 * nonNegativeInteger text, and CodigoMunicipio is always written.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcIdentificacaoNfse {
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
        
        public int CodigoMunicipio;
    }
}
