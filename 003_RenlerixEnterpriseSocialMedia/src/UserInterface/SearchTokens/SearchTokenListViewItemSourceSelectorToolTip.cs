/*
 * Delayed tool tip for one source-selector icon. Show starts a one-shot 250 ms timer; when it
 * fires on the list view's UI thread, the text is shown near the pointer only if the icon is still
 * hovered. Clear deactivates the tip, and Enabled reports a pending timer so that hovering does
 * not restart it.
 */
using System.Timers;
using System.Windows.Forms;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  public class SearchTokenListViewItemSourceSelectorToolTip
  {
    private readonly SearchTokenListViewItemSourceSelectorBase parent;

    private readonly ToolTip toolTip;

    private readonly System.Timers.Timer toolTipTimer;

    public SearchTokenListViewItemSourceSelectorToolTip(SearchTokenListViewItemSourceSelectorBase parent)
    {
      this.parent = parent;
      toolTip = new ToolTip
      {
        UseFading = true,
        UseAnimation = true,
        AutoPopDelay = 5000,
        InitialDelay = 200,
        ReshowDelay = 200
      };

      toolTipTimer = new System.Timers.Timer
      {
        AutoReset = false,
        Interval = 250,
        SynchronizingObject = this.parent.ListView
      };
      toolTipTimer.Elapsed += OnToolTipTimerElapsed;
    }

    public bool Enabled
    {
      get
      {
        return toolTipTimer.Enabled;
      }
    }

    public void Clear()
    {
      toolTip.Active = false;
    }

    public void Show()
    {
      toolTipTimer.Start();
    }

    private void OnToolTipTimerElapsed(object sender, ElapsedEventArgs e)
    {
      if (!parent.MouseOver)
      {
        Clear();
        return;
      }

      // Shown once per activation, 2 pixels right of and 22 below the last pointer position, in
      // list view coordinates.
      if (!toolTip.Active && parent.ListView != null)
      {
        toolTip.Active = true;
        toolTip.Show(parent.ToolTipText, parent.ListView, parent.MouseLocation.X + 2, parent.MouseLocation.Y + 22);
      }
    }
  }
}
