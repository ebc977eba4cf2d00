using MivaTro.Enterprise.Infrastructure.TimeCode;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlTimeCodeType : XmlType
	{
		public XmlTimeCodeType()
			: base(typeof(TimeCode.TimeCode))
		{
			isBasicType = true;
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// The frame rate comes from the "FrameRate" parameter that XmlFrameRateType.ReadObject
			// stores. So the frame rate has to be read before the time code, or FrameRate.Default
			// is used.
			return new TimeCode.TimeCode(node.GetParameter("FrameRate", FrameRate.Default), node.Text);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var text = ConvertTypeToText(value);
			writer.WriteString(text);
		}
	}
}
