/*
 * Value kinds for deprecated parameters; String is 0 and so the default.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated
{
	public enum ParameterType
	{
		String,
		Bool,
		Double,
		Integer,
		Long,
		DateTime,
		TimeSpan,
		ByteArray
	}
}
