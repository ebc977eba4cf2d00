/*
 * Carries one request for ParameterList.ExecuteXml: the command name in Execute and the parameters
 * it acts on, written as XML under a "Command" root. Parameters starts as an empty list rather
 * than null.
 */
using System.IO;
using System.Text;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated.Xml
{
    public class ParameterListCommand
    {
        #region Constructors

        public ParameterListCommand()
        {
            Parameters = new ParameterList();
        }

        #endregion

        #region Properties

        public string Execute { get; set; }

        public ParameterList Parameters { get; set; }

        #endregion

        #region Methods

        public string ToXmlString()
        {
            using (var memoryStream = new MemoryStream())
            {
                // UTF-8 decoding matches the encoding ExecuteXml uses to read the command.
                memoryStream.WriteObject(this, rootElementName: "Command", objectType: typeof (ParameterListCommand));
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        #endregion
    }
}
