/*
 * Adds editable text to graphic objects. Text lives in the inherited property table, and a change
 * raises TextChanged only when the new string differs from the stored one. Initialize sizes a new
 * text object to 40 percent of the canvas width and 15 percent of its height. It then writes the
 * offsets returned by GetCenterOffset into the default keyframe as X and Y. It reads the scene, so
 * the object must already have a parent.
 */
using Renlerix.ChannelBox.Scene.Graphics.Keyframes;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Drawing;
using System;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public abstract class TextObjectBase : GraphicObjectBase
    {
        #region Private Fields
        private Action textChanged;
        #endregion Private Fields

        #region Public Events
        public event Action TextChanged
        {
            add
            {
                textChanged += value;
            }

            remove
            {
                textChanged -= value;
            }
        }
        #endregion Public Events

        #region Public Constructors
        public TextObjectBase()
        {
            Text	= "";
        }
        #endregion Public Constructors

        #region Public Overridden Properties
        public override string Icon
        {
            get
            {
                return "font";
            }
        }
        #endregion Public Overridden Properties

        #region Public Properties
        public String Text
        {
            get
            {
                return GetValue<String>(PropertyType.Text);
            }

            set
            {
                // Equal strings return before storing, so neither PropertyChanged nor TextChanged
                // fires; during construction the stored value is still null, so assigning the
                // empty string does store it.
                if (GetValue<String>(PropertyType.Text) == value)
                {
                    return;
                }

                SetValue(PropertyType.Text, value);

                if (textChanged != null)
                {
                    textChanged();
                }
            }
        }
        #endregion Public Properties

        #region Public Overridden Methods
        public override IKeyframe CreateKeyframe()
        {
            return new TextKeyframe();
        }

        public override void Initialize()
        {
            // scene is only assigned when Parent is set, so calling this earlier throws; for a
            // 1920 by 1080 canvas, Size becomes 768 by 162.
            ResolutionObject resolution = scene.Canvas.Resolution;

            Size.Width  = (int)(resolution.Width  * 0.4);
            Size.Height = (int)(resolution.Height * 0.15);

            int centerX = resolution.Width.GetCenterOffset(Size.Width);
            int centerY = resolution.Height.GetCenterOffset(Size.Height);

            defaultKeyframe.SetValue(PropertyType.X, centerX);
            defaultKeyframe.SetValue(PropertyType.Y, centerY);
        }
        #endregion Public Overridden Methods
    }
}
