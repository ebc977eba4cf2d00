/*
 * A 10-column by 20-row grid of ColorSwatchItem cells where the user keeps colors. A left click on
 * a customized cell selects it and raises ColorSwatchSelected with its color. A left click on an
 * empty cell fills it with the ColorPanel's CurrentColor. A right click opens a menu to set or
 * remove the color. A ColorManager holds the cells and reads and writes them through the
 * ColorPanel's SaveFile. A static NeedsLoading map shared by every live panel flags all panels as
 * stale whenever any cell changes, so the next LoadColors rebuilds the grid from the file.
 * SetColorPanel must be called before LoadColors, SaveColors or any fill, because those all use
 * colorPanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    internal class ColorSwatchesPanel : UserControl
    {
        private ColorPanel colorPanel;
        private readonly ContextMenu contextMenu;
        private readonly ColorManager manager;
        private readonly MenuItem removeColorMenuItem;
        /// <summary>
        /// The cell under the last right click; the Set and Remove menu handlers act on it.
        /// </summary>
        private ColorSwatchItem rightClicked;
        private ColorSwatchItem selectedItem;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Holds one entry per live panel. The constructor adds it as true and Dispose removes it.
        /// </summary>
        private static readonly IDictionary<ColorSwatchesPanel, bool> NeedsLoading = new Dictionary<ColorSwatchesPanel, bool>();

        public ColorSwatchesPanel()
        {
            lock (NeedsLoading)
            {
                // A new panel starts out stale, so its first LoadColors reads the save file.
                NeedsLoading[this] = true;
            }

            InitializeComponent();
            contextMenu = new ContextMenu();
            contextMenu.Popup += OnContextMenuOpening;
            contextMenu.MenuItems.Add("Set Color").Click += OnSetColorClick;
            removeColorMenuItem = contextMenu.MenuItems.Add("Remove Color");
            removeColorMenuItem.Click += OnRemoveColorClick;

            manager = new ColorManager();
            // Until LoadColors runs, the grid shows 200 empty cells, which are also placed in the
            // manager.
            AddDefaultSwatches();

            MouseLeave += OnMouseLeave;
        }

        internal void SetColorPanel(ColorPanel colorPanel)
        {
            this.colorPanel = colorPanel;
        }

        internal event ColorSwatchSelectedHandler ColorSwatchSelected;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColorSwatchItem SelectedItem
        {
            get { return selectedItem; }

            set
            {
                // Null and the already-selected cell are ignored, so the event fires only when the
                // selection really changes.
                if (Equals(selectedItem, value) || value == null)
                    return;

                // The old cell and the new cell are both invalidated so that both repaint.
                if (selectedItem != null)
                    selectedItem.Invalidate();

                selectedItem = value;
                selectedItem.Invalidate();

                RaiseColorChanged();
            }
        }

        /// <summary>
        /// The requested size is ignored, and the panel always takes the table's size.
        /// tableLayoutPanel1_Resize keeps that size at whole multiples of the cell size.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            width = tableLayoutPanel1.Width;
            height = tableLayoutPanel1.Height;

            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Reloads only when the panel is flagged. The flag is cleared before the rebuild, so later
        /// calls do nothing until PanelUpdated sets it again.
        /// </summary>
        public void LoadColors()
        {
            if (!NeedsLoading[this])
                return;

            NeedsLoading[this] = false;
            AddSwatches();
        }

        public void SaveColors()
        {
            manager.WriteToFile(colorPanel.SaveFile);
        }

        /// <summary>
        /// Flags every registered panel, this one included. The keys are copied with ToList because
        /// writing to the dictionary while enumerating its live Keys collection would throw.
        /// </summary>
        private static void PanelUpdated()
        {
            lock (NeedsLoading)
            {
                foreach (ColorSwatchesPanel colorSwatchesPanel in NeedsLoading.Keys.ToList())
                {
                    NeedsLoading[colorSwatchesPanel] = true;
                }
            }
        }

        private static void UpdateItem(ColorSwatchItem colorSwatchItem)
        {
            colorSwatchItem.Invalidate();
            PanelUpdated();
        }

        /// <summary>
        /// Clears both the table and the manager, then adds uncustomized cells row by row. With
        /// RowCount 20 and ColumnCount 10 that makes 200 cells.
        /// </summary>
        private void AddDefaultSwatches()
        {
            tableLayoutPanel1.Controls.Clear();
            manager.Colors.Clear();

            for (int row = 0; row < tableLayoutPanel1.RowCount; row++)
            {
                for (int column = 0; column < tableLayoutPanel1.ColumnCount; column++)
                {
                    ColorSwatchItem item = new ColorSwatchItem(SystemColors.Control, false, column, row);
                    manager.Colors.Add(item);
                    item.MouseUp += OnItemMouseUp;
                    tableLayoutPanel1.Controls.Add(item, column, row);
                }
            }
        }

        /// <summary>
        /// Builds the grid from the file contents. Any position for which GetItem returns null gets
        /// a new empty cell, which is added to the manager so the next save includes it.
        /// </summary>
        private void AddSwatches()
        {
            tableLayoutPanel1.Controls.Clear();
            manager.ReadFromFile(colorPanel.SaveFile);

            for (int row = 0; row < tableLayoutPanel1.RowCount; row++)
            {
                for (int column = 0; column < tableLayoutPanel1.ColumnCount; column++)
                {
                    ColorSwatchItem colorSwatchItem = manager.GetItem(column, row);
                    if (colorSwatchItem == null)
                    {
                        colorSwatchItem = new ColorSwatchItem(SystemColors.Control, false, column, row);
                        manager.Colors.Add(colorSwatchItem);
                    }

                    colorSwatchItem.MouseUp += OnItemMouseUp;
                    tableLayoutPanel1.Controls.Add(colorSwatchItem, column, row);
                }
            }
        }

        private void OnContextMenuOpening(object sender, EventArgs eventArgs)
        {
            if (rightClicked != null)
            {
                // Remove is enabled only for a customized cell. If no cell was right-clicked, the
                // item keeps its previous Enabled state.
                removeColorMenuItem.Enabled = rightClicked.Customized;
            }
        }

        private void OnItemMouseUp(object sender, MouseEventArgs e)
        {
            ColorSwatchItem colorSwatchItem = sender as ColorSwatchItem;
            if (e.Button == MouseButtons.Right)
            {
                rightClicked = colorSwatchItem;
                // The menu opens at the click point, relative to the clicked cell.
                contextMenu.Show(rightClicked, e.Location);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Any button other than left or right is ignored.
                if (colorSwatchItem.Customized)
                    SelectedItem = colorSwatchItem;
                else
                    UpdateToCurrentColor(colorSwatchItem);
            }
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void OnRemoveColorClick(object sender, EventArgs e)
        {
            if (rightClicked != null)
            {
                rightClicked.RemoveColor();
                // Resetting the cell also flags every panel, so the others reload the change on
                // their next LoadColors.
                ColorSwatchesPanel.UpdateItem(rightClicked);
            }
        }

        private void OnSetColorClick(object sender, EventArgs e)
        {
            if (rightClicked != null)
            {
                UpdateToCurrentColor(rightClicked);
            }
        }

        private void RaiseColorChanged()
        {
            if (ColorSwatchSelected != null)
            {
                // The check skips raising the event when nothing has subscribed.
                ColorSwatchSelected(this, new ColorSelectedEventArgs(selectedItem.Color));
            }
        }

        private void UpdateToCurrentColor(ColorSwatchItem colorSwatchItem)
        {
            // The cell is marked customized, and then every panel is flagged as stale.
            colorSwatchItem.ChangeColor(colorPanel.CurrentColor);
            UpdateItem(colorSwatchItem);
        }

        private void tableLayoutPanel1_Resize(object sender, EventArgs e)
        {
            if (tableLayoutPanel1.Controls.Count > 0)
            {
                // The first cell sets the size for all cells. With 13 by 12 cells the table
                // becomes 1 + 13*10 = 131 wide and 1 + 12*20 = 241 high. The extra pixel leaves
                // room for the thicker fill padding on the last column and row.
                int height = tableLayoutPanel1.Controls[0].Height;
                int width = tableLayoutPanel1.Controls[0].Width;

                tableLayoutPanel1.Height = 1 + (height * tableLayoutPanel1.RowCount);
                tableLayoutPanel1.Width = 1 + (width * tableLayoutPanel1.ColumnCount);

                foreach (Control control in tableLayoutPanel1.Controls)
                {
                    if (control.Height != height)
                        control.Height = height;

                    if (control.Width != width)
                        control.Width = width;
                }
            }
        }

        private void ColorSwatchesPanel_Load(object sender, EventArgs e)
        {
            // Changing the height raises the table's Resize event, and tableLayoutPanel1_Resize
            // then sets the real grid size.
            tableLayoutPanel1.Height = 1;
        }

        private void ColorSwatchesPanel_Resize(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                // Removing the entry stops PanelUpdated from flagging a disposed panel, and stops
                // the static map from keeping a reference to it.
                lock (NeedsLoading)
                {
                    NeedsLoading.Remove(this);
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            SuspendLayout();

            tableLayoutPanel1.BackColor = SystemColors.Control;
            tableLayoutPanel1.ColumnCount = 10;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 20;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.Size = new Size(131, 251);
            tableLayoutPanel1.TabIndex = 0;
            tableLayoutPanel1.Resize += tableLayoutPanel1_Resize;

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tableLayoutPanel1);
            Name = "ColorSwatchesPanel";
            Padding = new Padding(3, 3, 3, 3);
            Size = new Size(131, 251);
            Load += ColorSwatchesPanel_Load;
            Resize += ColorSwatchesPanel_Resize;
            ResumeLayout(false);
        }
    }
}
