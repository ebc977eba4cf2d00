/*
 * One clickable filter icon inside a search-token row. The row calls DrawSelf to place it and
 * record its bounds, then passes mouse positions to it. Those positions are hit-tested against the
 * bounds from the last paint, so nothing hits before the first draw. Hovering shows a border,
 * draws an unselected source at half opacity and starts the delayed tool tip. A press and a
 * release that both land inside the icon toggle the source on the token and report the change
 * through the list view.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  public abstract class SearchTokenListViewItemSourceSelectorBase
  {
    private static readonly ImageAttributes TransparencyAttributes;

    private static readonly VisualStyleRenderer VisualStyleRenderer;

    private const int Height = 14;

    private const int Width = 14;

    private readonly SearchTokenListViewItem parent;

    private Rectangle bounds;

    private Point mouseLocation;

    private bool mouseOver;

    private bool toggleBegin;

    private SearchTokenListViewItemSourceSelectorToolTip toolTip;

    static SearchTokenListViewItemSourceSelectorBase()
    {
      // Matrix33 scales the alpha channel, so a value of 0.5 draws the image at half opacity.
      var opacityMatrix = new ColorMatrix { Matrix33 = 0.5f };
      TransparencyAttributes = new ImageAttributes();
      TransparencyAttributes.SetColorMatrix(opacityMatrix);

      if (VisualStyleRenderer.IsSupported)
      {
        VisualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Hot);
      }
    }

    protected SearchTokenListViewItemSourceSelectorBase(SearchTokenListViewItem parentItem)
    {
      parent = parentItem;
      bounds = Rectangle.Empty;
      mouseLocation = Point.Empty;
    }

    public SearchTokenListView ListView
    {
      get
      {
        return this.parent.ListView;
      }
    }

    public Point MouseLocation
    {
      get
      {
        return mouseLocation;
      }
    }

    public bool MouseOver
    {
      get
      {
        return mouseOver;
      }
    }

    public abstract string ToolTipText { get; }

    public int TotalWidth
    {
      get
      {
        // The icon width plus 3 pixels of gap before the next icon.
        return Width + 3;
      }
    }

    protected abstract Image Image { get; }

    protected abstract FilterType Source { get; }

    public void CreateToolTip()
    {
      toolTip = new SearchTokenListViewItemSourceSelectorToolTip(this);
    }

    public bool DrawSelf(Graphics graphics, int startX, int startY, int halfHeight)
    {
      bounds.X = startX;
      bounds.Y = startY + halfHeight - (Height / 2);
      bounds.Width = Width;
      bounds.Height = Height;

      DrawBorder(graphics);
      DrawImage(graphics);
      return true;
    }

    public bool HandleMouseDown(Point location)
    {
      // Remembers whether the press landed on this icon; a release only toggles if it did.
      return this.toggleBegin = HandleMouseEvent(location);
    }

    public bool HandleMouseHover(Point location)
    {
      this.mouseOver = HandleMouseEvent(location);
      // Leaving the icon hides the tool tip; entering it starts the delay timer unless that timer
      // is already running.
      if (!mouseOver)
      {
        toolTip.Clear();
      }
      else if (!toolTip.Enabled)
      {
        toolTip.Show();
      }

      // Invalidates on every move, so the hover border appears or disappears at once.
      parent.Invalidate();

      return mouseOver;
    }

    public bool HandleMouseUp(Point location)
    {
      if (HandleMouseEvent(location))
      {
        OnMouseUp();
        return true;
      }

      return false;
    }

    public void Reset()
    {
      mouseOver = false;
      toolTip.Clear();
    }

    private void DrawBorder(Graphics graphics)
    {
      if (!mouseOver)
      {
        return;
      }

      if (VisualStyleRenderer.IsSupported)
      {
        // The themed hot button is drawn a little larger than the icon: 4 pixels wider and 6
        // taller.
        var borderRectangle = new Rectangle(bounds.X - 2, bounds.Y - 3, bounds.Width + 4, bounds.Height + 6);

        VisualStyleRenderer.DrawBackground(graphics, borderRectangle);
        
        return;
      }

      ControlPaint.DrawBorder3D(graphics, bounds.X - 2, bounds.Y - 2, bounds.Width + 5, bounds.Height + 5);
    }

    private void DrawImage(Graphics graphics)
    {
      var image = Image;

      // Selected sources are drawn at full opacity, hovered unselected ones at half, and all
      // others not at all.
      if (parent.SearchToken.IsFilterSelected(Source))
      {
        graphics.DrawImage(image, bounds);
        return;
      }

      if (mouseOver)
      {
        graphics.DrawImage(image, bounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, TransparencyAttributes);
      }
    }

    private bool HandleMouseEvent(Point location)
    {
      // The location is kept so the tool tip can be placed next to the pointer.
      mouseLocation.X = location.X;
      mouseLocation.Y = location.Y;

      return bounds.Contains(mouseLocation);
    }

    private void OnMouseUp()
    {
      if (toggleBegin)
      {
        parent.SearchToken.ToggleFilter(Source);
        parent.Invalidate();
        parent.ListView.RaiseSourceSelectorChanged(parent.SearchToken, this.Source);
      }

      // Cleared after each release inside the icon, so the next toggle needs a new press.
      toggleBegin = false;
    }
  }
}
