/*
 * Sets up the shared state of on-screen graphic objects: screen coordinates, a size property, four
 * vector properties for position, scale, rotation and origin, and an opacity of 100.
 * CoordinatesType, Width, Height and Opacity are not fields. Each one reads and writes the
 * inherited property table keyed by PropertyType, so an unset Width or Height reads back as 0 and
 * each write raises the inherited PropertyChanged event. Keyframes for these objects come from
 * CreateKeyframe as GraphicsKeyframe instances rather than plain keyframes.
 */
using Renlerix.ChannelBox.Scene.Attributes;
using Renlerix.ChannelBox.Scene.Graphics.Keyframes;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;
using System.Xml.Serialization;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public abstract class GraphicObjectBase : DynamicObjectBase
    {
        #region Public Constructors
        /// <summary>
        /// Scale starts at 1.0 while position, rotation and origin start at 0.0; the SetValue calls
        /// made here raise PropertyChanged before any caller has had a chance to subscribe.
        /// </summary>
        public GraphicObjectBase()
        {
            CoordinatesType		= CoordinatesType.Screen;

            Size				= new SizeProperty(this, 0);
            Position			= new VectorProperty(this, PropertyType.Position, 0.0);
            Scale				= new VectorProperty(this, PropertyType.Scale, 1.0);
            Rotation			= new VectorProperty(this, PropertyType.Rotation, 0.0);
            Origin				= new VectorProperty(this, PropertyType.Origin, 0.0);
            Opacity				= 100;
        }
        #endregion Public Constructors

        #region Override Properties
        public override SceneObjectType SceneObjectType
        {
            get { return SceneObjectType.Graphic; }
        }
        #endregion Override Properties

        #region Public Properties
        [XmlIgnoreDefault]
        public CoordinatesType CoordinatesType
        {
            get
            {
                return GetValue<CoordinatesType>(PropertyType.CoordinatesType);
            }

            set
            {
                SetValue(PropertyType.CoordinatesType, value);
            }
        }

        /// <summary>
        /// Width, Height and Opacity are excluded from XML, while Size is written as an element.
        /// </summary>
        [XmlIgnore]
        public int Width
        {
            get
            {
                return GetValue<int>(PropertyType.Width);
            }

            set
            {
                SetValue(PropertyType.Width, value);
            }
        }

        [XmlIgnore]
        public int Height
        {
            get
            {
                return GetValue<int>(PropertyType.Height);
            }

            set
            {
                SetValue(PropertyType.Height, value);
            }
        }

        [XmlElement]
        public SizeProperty Size { get; private set; }
        public VectorProperty Position { get; private set; }
        public VectorProperty Scale { get; private set; }
        public VectorProperty Rotation { get; private set; }
        public VectorProperty Origin { get; private set; }

        [XmlIgnore]
        public int Opacity
        {
            get
            {
                return GetValue<int>(PropertyType.Opacity);
            }

            set
            {
                SetValue(PropertyType.Opacity, value);
            }
        }
        #endregion Public Properties

        #region Override Methods
        public override IKeyframe CreateKeyframe()
        {
            return new GraphicsKeyframe();
        }
        #endregion Override Methods
    }
}
