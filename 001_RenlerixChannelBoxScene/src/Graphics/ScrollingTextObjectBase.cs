/*
 * Text object whose content comes from a file. The constructor clears Text and sets File to empty,
 * and new keyframes are ScrollingTextKeyframe instances. CrawlObject derives from it and adds
 * nothing.
 */
using Renlerix.ChannelBox.Scene.Graphics.Keyframes;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public class ScrollingTextObjectBase : TextObjectBase
    {
        public ScrollingTextObjectBase()
        {
            // Text is cleared so the object starts with only a File path and no inline text.
            Text = null;
            File = "";
        }

        #region Properties

        [ResourceFileFilter("TextFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }

        #endregion Properties

        #region Methods

        public override IKeyframe CreateKeyframe()
        {
            return new ScrollingTextKeyframe();
        }

        #endregion Methods
    }

    public class CrawlObject : ScrollingTextObjectBase
    {
        public CrawlObject()
        {
        }
    }
}
