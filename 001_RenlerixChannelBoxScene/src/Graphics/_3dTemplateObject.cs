/*
 * Text object for 3D templates; its Type attribute, written first, lets SceneObjectList tell it
 * apart from the 2D template, which shares the "Text" element name.
 */
using System;
using Renlerix.ChannelBox.Scene.Keyframes;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public class _3dTemplateObject : TextObjectBase
    {
        public const string TypeName = "3D Template";

        [XmlFirst, XmlAttribute]
        public string Type
        {
            get
            {
                return TypeName;
            }
        }

        public override string DefaultName
        {
            get
            {
                return Properties.Resources.TextText;
            }
        }

        /// <summary>
        /// Gives this object keyframes that convert screen coordinates into template positions.
        /// </summary>
        public override IKeyframe CreateKeyframe()
        {
            return new Keyframes._3dTemplateKeyframe();
        }
    }
}
