/*
 * Lays an editable text box over an owner-drawn drop-down list, so that each item appears as an
 * image followed by text while the user can still type. The host supplies images and texts through
 * GetImageForObject and GetTextForObject, or takes over drawing completely through DrawItem. Text
 * and selection stay in step in both directions: picking an item writes its text into the box, and
 * typing selects the first item whose text matches exactly, or clears the selection. The text box
 * starts hidden and appears when the mouse is over its area or when the list gains focus with a
 * selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public partial class ImageComboBox : UserControl
    {
        public ImageComboBox()
        {
            InitializeComponent();
            // The designer leaves the text box font unset, so it is copied from the control here.
            textBox.Font = Font;
        }

        public ComboBox ComboBox
        {
            get
            {
                return comboBox;
            }
        }

        public TextBox TextBox
        {
            get
            {
                return textBox;
            }
        }

        public event Action TextChanged;

        public event Action EnterPressed;

        public event Action<DrawItemEventArgs> DrawItem;

        public ComboBox.ObjectCollection Items
        {
            get
            {
                return comboBox.Items;
            }
        }

        public int ItemHeight
        {
            get
            {
                return comboBox.ItemHeight;
            }
            set
            {
                comboBox.ItemHeight = value;
                // SetBoundsCore replaces this height with the combo box height and repositions the
                // text box.
                Height = textBox.Height;
            }
        }

        public override bool Focused
        {
            get
            {
                return base.Focused || comboBox.Focused || textBox.Focused;
            }
        }

        public int DropDownWidth
        {
            get
            {
                return comboBox.DropDownWidth;
            }
            set
            {
                comboBox.DropDownWidth = value;
            }
        }

        /// <summary>
        /// Width of the image area, recomputed in SetBoundsCore; comboBox_DrawItem uses it to place
        /// the text.
        /// </summary>
        int imageWidth = 16;
        /// <summary>
        /// Lets the host derive the image width from the image height; without a handler the image
        /// area is square.
        /// </summary>
        public delegate int GetImageWidthDelegate(int height);
        public event GetImageWidthDelegate GetImageWidth;

        public override string Text
        {
            get
            {
                return textBox.Text;
            }
            set
            {
                base.Text = value;
                textBox.Text = value;
            }
        }

        public event Func<object, string> GetTextForObject;

        public object SelectedItem
        {
            get
            {
                return comboBox.SelectedItem;
            }
            set
            {
                // The text is written only when it differs, so an unchanged text does not raise
                // TextChanged again.
                comboBox.SelectedItem = value;
                if (GetTextForObject != null)
                {
                    string text = GetTextForObject(value);
                    if (textBox.Text != text) textBox.Text = text;
                }
            }
        }

        /// <summary>
        /// The control height is forced to the combo box height, and the combo box width is set
        /// both before and after the base call. For example, at Height 28 with no GetImageWidth
        /// handler, imageWidth is 20, so the text box starts at x 28 and its width is Width minus
        /// 52, which leaves 24 pixels free at the right.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (comboBox.Width != width) comboBox.Width = width;
            base.SetBoundsCore(x, y, width, comboBox.Height, specified);
            if (comboBox.Width != width) comboBox.Width = width;

            int imageHeight = Height - 8;
            if (GetImageWidth != null)
                imageWidth = GetImageWidth(imageHeight);
            else
                imageWidth = imageHeight;
            textBox.Left = imageWidth + 8;
            textBox.Top = Drawing.Int32Extensions.GetCenterOffset(Height, textBox.Height);
            textBox.Width = Width - (textBox.Left + 24);
        }

        void UpdateTextBoxVisible()
        {
            // While the text box has focus it is left alone, so mouse movement does not interrupt
            // typing.
            if (textBox.Focused) return;
            
            var cp = PointToClient(Cursor.Position);
            // Visibility depends only on whether the cursor is inside the text box bounds. Showing
            // the box also focuses it and selects all of its text, and hiding it clears the
            // selection.
            textBox.Visible = textBox.Bounds.Contains(cp);
            if (textBox.Visible)
            {
                textBox.Focus();
                textBox.SelectAll();
            }
            else
            {
                textBox.DeselectAll();
            }
        }

        private void SceneComboBox_FontChanged(object sender, EventArgs e)
        {
            textBox.Font = this.Font;
            Height = textBox.Height;
        }

        /// <summary>
        /// A DrawItem handler replaces all default drawing. Otherwise the image goes at the left
        /// and the text after the image area, centred vertically and cut with an ellipsis. When the
        /// index is below 0, the text box text is drawn with no image.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (DrawItem != null)
            {
                DrawItem(e);
                return;
            }

            e.DrawBackground();

            Color backColor = e.GetBackColor();
            Color foreColor = e.GetForeColor();

            int space = 2;
            int x = space;
            object item = null;
            if (e.Index >= 0)
                item = comboBox.Items[e.Index];

            if (GetImageForObject != null && item != null)
            {
                var image = GetImageForObject(item);
                e.Graphics.DrawImage(image, e.Bounds, x);
            }

            x = e.Bounds.Left + space + imageWidth;
            string text = textBox.Text;
            if (GetTextForObject != null && item != null)
            {
                text = GetTextForObject(item);
            }
            Size textSize = TextRenderer.MeasureText(text, Font);
            int y = e.Bounds.Y + Drawing.Int32Extensions.GetCenterOffset(e.Bounds.Height, textSize.Height);
            int width = e.Bounds.Right - x;
            // In right-to-left layout the text starts at the left edge plus the spacing, for
            // example Left + 2 + 20 - 20.
            if (RightToLeft == RightToLeft.Yes)
                x -= imageWidth;
            var txtRect = new Rectangle(x, y, width, textSize.Height);
            TextRenderer.DrawText(e.Graphics, text, this.Font, txtRect, foreColor, backColor, TextFormatFlags.WordEllipsis);
        }

        public event Func<object, Image> GetImageForObject;

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the user types, so a selection made by textBox_TextChanged does not
            // overwrite the typed text.
            if (textBox.Focused)
                return;

            if (comboBox.SelectedIndex >= 0)
            {
                object item = comboBox.Items[comboBox.SelectedIndex];
                if (GetTextForObject != null)
                {
                    textBox.Text = GetTextForObject(item);
                }
            }
        }

        private void comboBox_Enter(object sender, EventArgs e)
        {
            if (comboBox.SelectedIndex < 0 || textBox.Focused)
                return;

            object item = comboBox.SelectedItem;
            if (GetTextForObject != null)
            {
                textBox.Text = GetTextForObject(item);
                // Shows the text box over the list with the selected item's text fully selected.
                textBox.Show();
                textBox.SelectAll();
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            int sel = -1;
            if (GetTextForObject != null)
            {
                // The current item is checked first to avoid a scan. Otherwise the first item with
                // equal text wins, and no match gives -1, which clears the selection. Without
                // GetTextForObject the selection is always cleared.
                if (GetTextForObject(comboBox.SelectedItem) == textBox.Text)
                {
                    sel = comboBox.SelectedIndex;
                }
                else
                {
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        var item = comboBox.Items[i];
                        if (GetTextForObject(item) == textBox.Text)
                        {
                            sel = i;
                            break;
                        }
                    }
                }
            }

            if (comboBox.SelectedIndex != sel)
            {
                comboBox.SelectedIndex = sel;
            }

            // Raised for every change, including text written in response to a selection change.
            if (TextChanged != null)
                TextChanged();
        }

        private void comboBox_MouseMove(object sender, MouseEventArgs e)
        {
            UpdateTextBoxVisible();
        }

        private void textBox_MouseLeave(object sender, EventArgs e)
        {
            UpdateTextBoxVisible();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return moves focus to the list, which ends editing. The text box stays visible
                // only if the cursor is still over it.
                comboBox.Focus();
                var cp = PointToClient(Cursor.Position);
                if (!textBox.Bounds.Contains(cp))
                    textBox.Visible = false;

                if (EnterPressed != null)
                    EnterPressed();
            }
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            UpdateTextBoxVisible();
        }
    }
}
