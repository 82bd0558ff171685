/*
 * Enums that XmlSerializer maps to names in the XML signature and NFS-e namespaces;
 * IncludeInSchema=false keeps them out of generated schemas.
 */
using System.Xml;
using System.Xml.Serialization;

namespace nfse_cyrabex
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
	public enum ItemChoiceType
	{
		PGPKeyID,
		
		PGPKeyPacket,
		
		/// <summary>
		/// Serialized as the text given here, not as Item.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("##any:")]
		Item,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IncludeInSchema=false)]
	public enum ItemChoiceType1 {
		
		/// <summary>
		/// Members without XmlEnum serialize under their own names, so renaming one changes the
		/// XML.
		/// </summary>
		Cnpj,
		
		Cpf,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IncludeInSchema=false)]
	public enum ItemChoiceType2 {
		
		DataRecebimento,
		
		ListaMensagemRetorno,
		
		Protocolo,
		
		NumeroLote,
	}
}
