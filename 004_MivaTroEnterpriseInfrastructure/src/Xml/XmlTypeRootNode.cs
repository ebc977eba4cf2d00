using System.Collections.Generic;
using System.Xml;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	public class XmlTypeRootNode : XmlTypeNode
	{
		public Dictionary<string, object> parameters;

		public XmlTypeRootNode()
			: base(null)
		{
			parameters = new Dictionary<string, object>();
		}

		public object GetParameter(string name)
		{
			// A missing name gives null instead of throwing.
			if (parameters.ContainsKey(name))
			{
				return parameters[name];
			}
			return null;
		}

		public override T GetParameter<T>(string name)
		{
			// A missing name gives default(T). A stored value that is not a T throws
			// InvalidCastException from the unboxing cast.
			if (parameters.ContainsKey(name))
			{
				return (T) parameters[name];
			}
			return default(T);
		}

		/// <summary>
		/// The same lookup as above, but the caller chooses the value returned for a missing name.
		/// </summary>
		public T GetParameter<T>(string name, T defaultValue)
		{
			if (parameters.ContainsKey(name))
			{
				return (T) parameters[name];
			}
			return defaultValue;
		}

		public override void SetParameter(string name, object value)
		{
			parameters[name] = value;
		}
	}
}
