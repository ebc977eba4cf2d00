/*
 * A list view row for one search token, drawn by hand. With source selectors shown, column 0 holds
 * the Twitter, Instagram and Shout selector icons from left to right. Every other cell paints the
 * token name and records where it went in TextBounds for the edit box. Mouse events are passed to
 * the selectors in that same order. Invalidate and Refresh do nothing once the row belongs to no
 * list view.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  public class SearchTokenListViewItem : ListViewItem
  {
    private readonly IList<SearchTokenListViewItemSourceSelectorBase> subItems;
    private SearchToken searchToken;
    private Rectangle textBounds;

    public SearchTokenListViewItem(SearchToken searchToken)
      : base(new[] { "source", "text" })
    {
      subItems = new List<SearchTokenListViewItemSourceSelectorBase>
      {
        new SearchTokenListViewItemTwitterSourceSelector(this),
        new SearchTokenListViewItemInstagramSourceSelector(this),
        new SearchTokenListViewItemShoutSourceSelector(this),
      };
      this.SearchToken = searchToken;
      this.textBounds = Rectangle.Empty;
    }

    public new SearchTokenListView ListView
    {
      get
      {
        return base.ListView as SearchTokenListView;
      }
    }

    public SearchToken SearchToken
    {
      get
      {
        return searchToken;
      }

      private set
      {
        // Tag mirrors the token, so code that holds only a ListViewItem can still reach it.
        this.Tag = searchToken = value;
      }
    }

    public Rectangle TextBounds
    {
      get
      {
        return textBounds;
      }
    }

    /// <summary>
    /// Must run before any mouse handling, Reset or Remove, since the selectors use the tool tips
    /// created here.
    /// </summary>
    public void CreateToolTips()
    {
      foreach (var subItem in this.subItems)
      {
        subItem.CreateToolTip();
      }
    }

    public void DrawSelf(DrawListViewSubItemEventArgs e)
    {
      int startX = e.Bounds.X;
      int startY = e.Bounds.Y;
      int halfHeight = e.Bounds.Height / 2;

      if (this.ListView.ShowSourceSelectors && e.ColumnIndex == 0)
      {
        e.Graphics.FillRectangle(SystemBrushes.Control, e.SubItem.Bounds.X, e.SubItem.Bounds.Y, e.Header.Width, e.SubItem.Bounds.Height);

        // Trace: a cell at X 0 puts the three 14-pixel icons at 3, 20 and 37, because each
        // DrawSelf returns true and adds a TotalWidth of 17.
        startX += 3;

        foreach (var subItem in this.subItems)
        {

          if (subItem.DrawSelf(e.Graphics, startX, startY, halfHeight))
          {
            startX += subItem.TotalWidth;
          }
        }

        return;
      }

      // Colours are set on the item so the edit box and later paints see the same selection state;
      // only a change is set, since each set invalidates the item (Mono) and would paint it again.
      var backColor = Selected ? SystemColors.Highlight : SystemColors.Window;
      var foreColor = Selected ? SystemColors.HighlightText : SystemColors.WindowText;
      if (this.BackColor != backColor || this.ForeColor != foreColor)
      {
        this.BackColor = backColor;
        this.ForeColor = foreColor;
      }

      e.Graphics.FillRectangle(new SolidBrush(this.BackColor), e.Bounds);
      var textSize = TextRenderer.MeasureText(e.Graphics, this.SearchToken.Name, this.Font);
      // Centres the text vertically: a 24-pixel cell at Y 20 with 16-pixel text gives 20 + 12 - 8
      // = 24.
      var textY = startY + halfHeight - (textSize.Height / 2);

      this.textBounds.X = startX + 2;
      this.textBounds.Y = textY;
      this.textBounds.Width = textSize.Width;
      this.textBounds.Height = textSize.Height;

      TextRenderer.DrawText(e.Graphics, this.SearchToken.Name, this.Font, this.textBounds.Location, this.ForeColor, this.BackColor);
    }

    public bool HandleMouseDown(Point location)
    {
      // Any stops at the first selector that reports a hit, so later selectors are not called for
      // that event.
      return this.subItems.Any(i => i.HandleMouseDown(location));
    }

    public bool HandleMouseMove(Point location)
    {
      return this.subItems.Any(i => i.HandleMouseHover(location));
    }

    public bool HandleMouseUp(Point location)
    {
      return this.subItems.Any(i => i.HandleMouseUp(location));
    }

    public void Invalidate()
    {
      if (Index < 0)
      {
        return;
      }

      ListView.Invalidate(ListView.GetItemRect(Index));
    }

    public void Refresh()
    {
      if (this.Index < 0)
      {
        return;
      }

      // Passing false for invalidateOnly asks the list view to repaint this row right away instead
      // of only marking it.
      this.ListView.RedrawItems(this.Index, this.Index, false);
    }

    public new void Remove()
    {
      // Reset runs while the item still has an index, so its Invalidate can still reach the list
      // view.
      this.Reset();
      base.Remove();
    }

    public void Reset()
    {
      foreach (var subItem in this.subItems)
      {
        subItem.Reset();
      }

      this.Invalidate();
    }
  }
}
