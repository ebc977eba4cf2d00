/*
 * Lets the user reorder tabs by dragging them with the left mouse button. A left press on a tab
 * header stores that tab in draggedTab. While it is held, each mouse move over a different header
 * swaps the two pages and keeps the dragged one selected. Releasing the button or leaving the
 * control clears draggedTab, which ends the drag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public class ArrangeableTabControl : TabControl
    {
        /// <summary>
        /// Tab caught by the last left press, or null when no drag is under way; while it is null,
        /// OnMouseMove does nothing.
        /// </summary>
        private TabPage draggedTab;

        public ArrangeableTabControl()
        {
            MouseLeave += OnMouseLeave;
            MouseUp += OnMouseUp;
            MouseDown += OnMouseDown;
            MouseMove += OnMouseMove;
        }

        public bool ContainsTabs
        {
            get { return TabPages.Count > 0; }
        }

        public void AddTab(TabPage tab)
        {
            TabPages.Add(tab);
            SelectedTab = tab;
        }

        public int IndexOf(TabPage tab)
        {
            return TabPages.IndexOf(tab);
        }

        public void RemoveTab(TabPage tab)
        {
            TabPages.Remove(tab);
        }

        /// <summary>
        /// Checks the headers in order and returns the first whose rectangle holds the point, or
        /// null when the point is on no header, such as the page body or empty strip space.
        /// </summary>
        private TabPage GetTabAt(Point position)
        {
            for (var i = 0; i < TabCount; i++)
            {
                var tabRectangle = GetTabRect(i);
                if (tabRectangle.Contains(position))
                {
                    return TabPages[i];
                }
            }

            return null;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            draggedTab = e.Button == MouseButtons.Left ? GetTabAt(e.Location) : null;
        }

        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            draggedTab = null;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (draggedTab == null)
            {
                return;
            }

            var newTab = GetTabAt(e.Location);

            if (newTab == null || newTab == draggedTab)
            {
                return;
            }
            // Both indexes are read before either write, so the two pages trade places: dragging
            // tab 0 over tab 2 puts the old tab 2 at index 0 and the dragged tab at index 2.
            var tabDraggedIndex = TabPages.IndexOf(draggedTab);
            var newTabIndex = TabPages.IndexOf(newTab);
            TabPages[tabDraggedIndex] = newTab;
            TabPages[newTabIndex] = draggedTab;

            SelectedTab = draggedTab;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            draggedTab = null;
        }
    }
}
