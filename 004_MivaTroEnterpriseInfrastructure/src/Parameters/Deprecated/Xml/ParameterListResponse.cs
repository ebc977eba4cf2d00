/*
 * Defines two replies that ParameterList.ExecuteXml returns, both written under a "Reply" root.
 * ParameterListResponseList carries the parameters found for a GetParameterValues command.
 * ParameterListResponse carries plain status text: "True" on success, or "False" with Command
 * "Error" on failure.
 */
using System.IO;
using System.Text;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated.Xml
{
    public class ParameterListResponseList
    {
        #region Constructors

        public ParameterListResponseList()
        {
            // Starts empty, so a Get command without parameters still returns an empty list.
            Response = new ParameterList();
        }

        #endregion

        #region Properties

        public string Command { get; set; }

        public ParameterList Response { get; set; }

        #endregion

        #region Methods

        public string ToXmlString()
        {
            using (var memoryStream = new MemoryStream())
            {
                memoryStream.WriteObject(this, rootElementName: "Reply", objectType: typeof (ParameterListResponseList));
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        #endregion
    }

    public class ParameterListResponse
    {
        #region Properties

        public string Command { get; set; }

        /// <summary>
        /// Holds status text only, which is "True" or "False" in ExecuteXml.
        /// </summary>
        public string Response { get; set; }

        #endregion

        #region Methods

        public string ToXmlString()
        {
            using (var memoryStream = new MemoryStream())
            {
                memoryStream.WriteObject(this, rootElementName: "Reply", objectType: typeof(ParameterListResponse));
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        #endregion
    }
}
