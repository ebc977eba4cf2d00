/*
 * Instagram source selector: it supplies the cached image, the tool tip text and
 * FilterType.InstagramSearch, while the base class draws it, hit-tests it and toggles that filter
 * on the parent token. SourceImage is static, so it can be read without an item.
 */
using System.Drawing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  public class SearchTokenListViewItemInstagramSourceSelector : SearchTokenListViewItemSourceSelectorBase
  {
    public SearchTokenListViewItemInstagramSourceSelector(SearchTokenListViewItem parentItem)
      : base(parentItem)
    {
    }

    public static Image SourceImage
    {
      get
      {
        return ImageCacher.GetImage("instagram");
      }
    }

    public override string ToolTipText
    {
      get
      {
        return Resources.InstagramText;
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
        return FilterType.InstagramSearch;
      }
    }
  }
}
