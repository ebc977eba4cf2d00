using System;
using System.Text.RegularExpressions;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	/// <summary>
	/// Turns readable control-character names such as "&lt;CR&gt;&lt;LF&gt;" into the characters
	/// themselves ("\r\n"). Names are the ASCII abbreviations; an unknown name is left as written.
	/// </summary>
	public static class ControlCharacters
	{
		private static readonly string[] Names =
			{
				"NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
				"DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US"
			};

		public static string ConvertControlCharacters(string text)
		{
			return Regex.Replace(text, "<([A-Za-z]+[1-4]?)>", match =>
				{
					var index = Array.IndexOf(Names, match.Groups[1].Value.ToUpperInvariant());
					return index < 0 ? match.Value : ((char)index).ToString();
				});
		}
	}
}
