/*
 * Owner-drawn details list of search tokens, with an optional first column that shows one icon per
 * source and a value column filling the remaining width. Mouse down, move and up go to the items
 * from the top visible one onward until one reports handling the event; a double-click opens the
 * embedded edit box over the item, and scrolling hides it. Column widths are recomputed when a
 * column width changes and, through a one-shot timer, after the client size changes. Items are
 * cast to SearchTokenListViewItem, which draws its own subitems.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Timer = System.Timers.Timer;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
    public class SearchTokenListView : ListView
    {
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;
        /// <summary>
        /// Header icons are 14px squares starting at (3, 4) with a 3px gap, so three icons sit at x
        /// 3, 20 and 37.
        /// </summary>
        private const int SourceImageInitialX = 3;
        private const int SourceImageInitialY = 4;
        private const int SourceImageSize = 14;

        public SearchTokenListView()
        {
            // The order here is the order of icons in the header, and the count sets
            // SourceHeaderWidth.
            sourceImages = new List<Image>
                {
                    SearchTokenListViewItemTwitterSourceSelector.SourceImage,
                    SearchTokenListViewItemInstagramSourceSelector.SourceImage,
                    SearchTokenListViewItemShoutSourceSelector.SourceImage
                };

            // The 20px image height makes the rows 20px tall.
            StateImageList = new ImageList {ImageSize = new Size(1, 20)};

            Dock = DockStyle.Fill;
            View = View.Details;

            HeaderStyle = ColumnHeaderStyle.Nonclickable;
            // Added at width 0 because showSourceSelectors starts false; it stays in the column
            // list until ShowSourceSelectors is set to false.
            sourceHeader = Columns.Add("Source");
            sourceHeader.Width = SourceHeaderWidth;
            nameHeader = Columns.Add(Resources.ValueText);

            FullRowSelect = true;
            MultiSelect = true;

            OwnerDraw = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            editTextBox = new SearchTokenListViewEditTextBox {Visible = false};
            Controls.Add(editTextBox);

            // AutoReset false makes one Elapsed per Start, and SynchronizingObject runs Elapsed on
            // the control's thread.
            resizeTimer = new Timer { AutoReset = false, Interval = 1, SynchronizingObject = this};
            resizeTimer.Elapsed += OnResizeTimerElapsed;

            ClientSizeChanged += OnClientSizeChanged;
            ColumnWidthChanged += OnColumnWidthChanged;
            DrawColumnHeader += OnDrawColumnHeader;
            DrawSubItem += OnDrawSubItem;
            MouseDown += OnMouseDown;
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            MouseLeave += OnMouseLeave;
            MouseDoubleClick += OnMouseDoubleClick;
        }

        public event EventHandler<SourceSelectorChangedEventArgs> SourceSelectorChanged;

        public SearchTokenListViewEditTextBox EditTextBox
        {
            get { return editTextBox; }
        }

        /// <summary>
        /// True if source selector icons should be visible; otherwise false.
        /// </summary>
        public bool ShowSourceSelectors
        {
            get { return showSourceSelectors; }
            set
            {
                showSourceSelectors = value;
                if (showSourceSelectors)
                {
                    // The check keeps repeated true assignments from inserting the column twice.
                    if (!Columns.Contains(sourceHeader))
                        Columns.Insert(0, sourceHeader);
                }
                else
                {
                    Columns.Remove(sourceHeader);
                }
                ResetColumnWidths();
            }
        }

        /// <summary>
        /// The width of the source selector area.
        /// </summary>
        private int SourceHeaderWidth
        {
            // Twenty pixels per source icon, so three icons give 60; zero while selectors are
            // hidden.
            get { return !ShowSourceSelectors ? 0 : sourceImages.Count * 20; }
        }

        public void RaiseSourceSelectorChanged(SearchToken token, FilterType source)
        {
            // Copying to a local keeps an unsubscribe between the null check and the call from
            // nulling the handler.
            var handler = SourceSelectorChanged;
            if (handler != null)
                handler(this, new SourceSelectorChangedEventArgs(token, source));
        }
        protected override void WndProc(ref Message m)
        {
            // The base scroll runs first; the edit box is then hidden and focus taken back, so no
            // editor stays over rows that have moved.
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case WM_MOUSEWHEEL:
                case WM_VSCROLL:
                    editTextBox.Hide(false, true);
                    Focus();
                    break;
            }
        }

        #region Private

        private void OnClientSizeChanged(object sender, EventArgs e)
        {
            // Until the handle exists the timer's Elapsed runs on a pool thread, not the UI thread.
            if (IsHandleCreated) resizeTimer.Start(); else ResetColumnWidths();
        }

        private void OnColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            ResetColumnWidths();
        }

        private void OnDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            if (ShowSourceSelectors && e.ColumnIndex == 0)
            {
                e.DrawBackground();
                var x = SourceImageInitialX;
                foreach (var image in sourceImages)
                {
                    e.Graphics.DrawImage(image, x, SourceImageInitialY, SourceImageSize, SourceImageSize);
                    x += SourceImageSize + 3;
                }
            }
            else
            {
                // Every other header, and the first one when selectors are off, uses default
                // drawing.
                e.DrawDefault = true;
            }
        }

        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Subitems of other item types are not drawn at all, since OwnerDraw is on and
            // DrawDefault stays false.
            var item = e.Item as SearchTokenListViewItem;
            if (item != null)
                item.DrawSelf(e);
        }

        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            var item = GetItemAt(e.Location.X, e.Location.Y);
            if (item != null)
                editTextBox.Edit(item as SearchTokenListViewItem);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Any stops at the first item that returns true, so at most one item handles each
            // event; the result itself is unused.
            VisibleItems.Any(i => i.HandleMouseDown(e.Location));
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            // Every item is reset, not only the visible ones.
            foreach (SearchTokenListViewItem item in Items)
                item.Reset();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            VisibleItems.Any(i => i.HandleMouseMove(e.Location));
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            VisibleItems.Any(i => i.HandleMouseUp(e.Location));
        }

        private IEnumerable<SearchTokenListViewItem> VisibleItems
        {
            // Includes every item from the top visible one down, also those below the view; ToList
            // takes a snapshot before the handlers run.
            get { return Items.Cast<SearchTokenListViewItem>().Where(i => i.Index >= TopItem.Index).ToList(); }
        }

        private void OnResizeTimerElapsed(object sender, ElapsedEventArgs e)
        {
            ResetColumnWidths();
        }

        private void ResetColumnWidths()
        {
            // We don't want to trigger a recursive stack overflow by setting
            // the column widths; remove the event handler temporarily.
            ColumnWidthChanged -= OnColumnWidthChanged;

            sourceHeader.Width = SourceHeaderWidth;
            // The value column takes what remains, e.g. client width 300 with selectors on and a
            // 17px scroll bar gives 300 - 60 - 17 - 5 = 218.
            nameHeader.Width = ClientSize.Width - SourceHeaderWidth - SystemInformation.VerticalScrollBarWidth - 5;
            ColumnWidthChanged += OnColumnWidthChanged;
        }

        #endregion

        private readonly SearchTokenListViewEditTextBox editTextBox;
        private readonly ColumnHeader nameHeader;
        private readonly Timer resizeTimer;
        private readonly ColumnHeader sourceHeader;
        private readonly IList<Image> sourceImages;
        private bool showSourceSelectors;
    }
}
