/*
 * Body of an issued invoice as read or written by XmlSerializer: number and verification code,
 * issue data, the originating RPS, tax flags, service values and the parties involved. Optional
 * value-type fields are each paired with a Specified flag, and reference fields left null are
 * omitted.
 */
namespace nfse_cyrabex {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public class tcInfNfse {
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string CodigoVerificacao;
        
        public System.DateTime DataEmissao;
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        /// <summary>
        /// Written as an xs:date, so only the date part is kept and the time of day is dropped on
        /// write.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataEmissaoRps;
        
        /// <summary>
        /// Must be true for DataEmissaoRps to be emitted; on read it becomes true when that element
        /// is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataEmissaoRpsSpecified;
        
        public sbyte NaturezaOperacao;
        
        public sbyte RegimeEspecialTributacao;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegimeEspecialTributacaoSpecified;
        
        public sbyte OptanteSimplesNacional;
        
        public sbyte IncentivadorCultural;
        
        public System.DateTime Competencia;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NfseSubstituida;
        
        public string OutrasInformacoes;
        
        public tcDadosServico Servico;
        
        public decimal ValorCredito;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorCreditoSpecified;
        
        public tcDadosPrestador PrestadorServico;
        
        public tcDadosTomador TomadorServico;
        
        public tcIdentificacaoIntermediario IntermediarioServico;
        
        public tcIdentificacaoOrgaoGerador OrgaoGerador;
        
        public tcDadosConstrucaoCivil ConstrucaoCivil;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id;
    }
}
