/*
 * A concrete text object that adds only a read-only Type value, taken from the TypeName constant
 * and written as an XML attribute.
 */
using MivaTro.Enterprise.Infrastructure.Xml;
using System.Xml.Serialization;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public class _2dTemplateObject : TextObjectBase
    {
        #region Public Constants
        public const string TypeName	= "2D Template";
        #endregion Public Constants

        #region Public Constructors
        public _2dTemplateObject()
        {
        }
        #endregion Public Constructors

        #region Public Properties
        [XmlFirst]
        [XmlAttribute]
        public string Type
        {
            get { return TypeName; }
        }
        #endregion Public Properties
    }
}
