using System.Diagnostics.CodeAnalysis;

namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that updates a field.
    /// </summary>
    public static class UpdateFieldCommand
    {
        // "U\@{0}\N\{1}\0\A\D\{2}\\"
        private const string Command = "U\\@{0}\\N\\{1}\\0\\A\\D\\{2}\\\\";
        
        /// <summary>
        /// Formats the specified value.
        /// </summary>
        /// <param name="messageId">The message identifier.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="fieldValue">The field value.</param>
        public static string Format(string messageId, string fieldName, string fieldValue)
        {
            // The field value is encoded for a node, while the message id and field name go in
            // unescaped.
            return string.Format(Command, messageId, fieldName, EscapedUnicodeEncoder.EncodeForNode(fieldValue));
        }

        public static int NumberOfResponses { get { return 1; } }
    }
}
