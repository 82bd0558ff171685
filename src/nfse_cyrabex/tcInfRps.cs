/*
 * Body of one RPS as serialized: its identification, issue time, tax flags, status, optional
 * replaced RPS, service, provider, customer, and optional intermediary and construction data, with
 * Id written as an attribute.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcInfRps {
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        public System.DateTime DataEmissao;
        
        public sbyte NaturezaOperacao;
        
        public sbyte RegimeEspecialTributacao;
        
        /// <summary>
        /// RegimeEspecialTributacao is written only when this is true. The other sbyte fields, such
        /// as Status, have no flag and are always emitted.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegimeEspecialTributacaoSpecified;
        
        public sbyte OptanteSimplesNacional;
        
        public sbyte IncentivadorCultural;
        
        public sbyte Status;
        
        public tcIdentificacaoRps RpsSubstituido;
        
        public tcDadosServico Servico;
        
        public tcIdentificacaoPrestador Prestador;
        
        public tcDadosTomador Tomador;
        
        public tcDadosIntermediario IntermediarioServico;
        
        public tcDadosConstrucaoCivil ConstrucaoCivil;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }
}
