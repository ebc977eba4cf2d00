/*
 * Source selector for the shout source, supplying the icon cached under "shout", the shout tooltip
 * text, and FilterType.ShoutTab as the source an item reports when this selector is used.
 * SourceImage is static so SearchTokenListView can draw the same icon in its column header without
 * an item.
 */
using System.Drawing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
    public class SearchTokenListViewItemShoutSourceSelector : SearchTokenListViewItemSourceSelectorBase
    {
        public SearchTokenListViewItemShoutSourceSelector(SearchTokenListViewItem parentItem) : base(parentItem)
        {
        }

        public static Image SourceImage
        {
            get { return ImageCacher.GetImage("shout"); }
        }

        public override string ToolTipText
        {
            get { return Resources.ShoutText; }
        }

        protected override Image Image
        {
            get { return SourceImage; }
        }

        protected override FilterType Source
        {
            get { return FilterType.ShoutTab; }
        }
    }
}
