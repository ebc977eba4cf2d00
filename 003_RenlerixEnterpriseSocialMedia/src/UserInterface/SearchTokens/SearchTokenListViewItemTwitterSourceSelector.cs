/*
 * Twitter source selector: the base class does the drawing, hit-testing and toggling, and this
 * class only names what to toggle, FilterType.TwitterSearch, with its cached image and tool tip
 * text. SourceImage is static, so the icon is available without a selector instance.
 */
using System.Drawing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  public class SearchTokenListViewItemTwitterSourceSelector : SearchTokenListViewItemSourceSelectorBase
  {
    public SearchTokenListViewItemTwitterSourceSelector(SearchTokenListViewItem parentItem)
      : base(parentItem)
    {
    }

    public static Image SourceImage
    {
      get
      {
        return ImageCacher.GetImage("twitter_new3");
      }
    }

    public override string ToolTipText
    {
      get
      {
        return Resources.TwitterText;
      }
    }

    protected override Image Image
    {
      get
      {
        return SourceImage;
      }
    }

    protected override FilterType Source
    {
      get
      {
        return FilterType.TwitterSearch;
      }
    }
  }
}
