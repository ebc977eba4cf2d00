using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Renlerix.Enterprise.Automation.Lyric
{
	/// <summary>
	/// Provides helper methods for encoding Unicode characters using the escaped Unicode encoding scheme.
	/// </summary>
	public static class EscapedUnicodeEncoder
	{
		/// <summary>
		/// Encodes the specified text in escaped Unicode format for use within the Lyric Node server.	
		/// </summary>
		/// <param name="text">The text to encode.</param>
		/// <returns></returns>
		public static string EncodeForNode(string text)
		{
			string result = string.Empty;
			while (text.Length > 0)
			{
				string character = text.Substring(0, 1);
				text = text.Remove(0, 1);
				result += EncodeEscapedUnicodeCharacter(Convert.ToChar(character));
			}

			return @"\uc1 " + result;
		}

		/// <summary>
		/// Encodes the specified text for use within Lyric Designer templates.
		/// </summary>
		/// <param name="text">The text to encode.</param>
		/// <returns></returns>
		public static string EncodeForTemplate(string text)
		{
			StringBuilder result = new StringBuilder();
			foreach (char character in text)
			{
				if (character <= byte.MaxValue)
				{
					result.Append(character);
				}
				else
				{
					int value = (int)character;

					// Each character above 255 closes the quoted string, appends ChrW of its
					// decimal code and reopens, e.g. 937 gives "\" & ChrW(937) & \"".
					result.Append("\" & ChrW(" + value + ") & \"");
				}
			}

			return result.ToString();
		}

		private static string EncodeEscapedUnicodeCharacter(int character)
		{
			return character > byte.MaxValue ? @"\u" + character + ";" : Convert.ToChar(character).ToString();
		}
	}
}
