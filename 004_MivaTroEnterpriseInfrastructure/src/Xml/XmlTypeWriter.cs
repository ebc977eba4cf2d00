using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	[Localizable(false)]
	public class XmlTypeWriter
	{
		/// <summary>
		/// Holds the objects being written further up the tree, so a reference cycle can be
		/// spotted.
		/// </summary>
		XmlWriter writer;
		Stack stack;

		public XmlTypeWriter(XmlWriter writer)
		{
			this.writer = writer;
			stack = new Stack();
		}

		public void WriteStartElement(string name)
		{
			writer.WriteStartElement(name);
		}

		public void WriteEndElement()
		{
			writer.WriteEndElement();
		}

		public void WriteAttribute(string name, string text)
		{
			writer.WriteAttributeString(name, text);
		}

		public void WriteCharacterData(string text)
		{
			writer.WriteCData(text);
		}

		public void WriteString(string text)
		{
			writer.WriteString(text);
		}

		public void WriteString(string name, string text)
		{
			writer.WriteElementString(name, text);
		}

		public void WriteBase64(byte[] buffer)
		{
			writer.WriteBase64(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// The XmlType is chosen from the runtime type, so a null value throws here.
		/// </summary>
		public void WriteObject(string name, object value)
		{
			var systemType = value.GetType();
			WriteObject(name, value, systemType);
		}

		public void WriteObject(string name, object value, Type type)
		{
			var xmlType = type.GetXmlType();
			WriteObject(name, value, xmlType, "", XmlWriteParameters.WriteConstructorProperties );
		}

		public void WriteObject(string name, object value, XmlType xmlType)
		{
			WriteObject(name, value, xmlType, "", XmlWriteParameters.WriteConstructorProperties);
		}

		public void WriteObject(string name, object value, XmlType xmlType, string typeName, XmlWriteParameters parameters)
		{
			// An object already on the stack is skipped, element and all, so a reference cycle
			// ends instead of recursing forever. Stack.Contains uses Equals, so an equal boxed
			// value type being written further up is skipped as well.
			if (stack.Contains(value))
			{
				return;
			}

			// Push before writing children and pop only after the end tag, so the stack always
			// matches the open elements.
			stack.Push(value);
			writer.WriteStartElement(name);
			// An empty typeName means no TypeName attribute is written.
			if (typeName != "")
			{
				writer.WriteAttributeString("TypeName", typeName);
			}
			xmlType.WriteObject(this, value, parameters);
			writer.WriteEndElement();
			stack.Pop();
		}
	}
}
