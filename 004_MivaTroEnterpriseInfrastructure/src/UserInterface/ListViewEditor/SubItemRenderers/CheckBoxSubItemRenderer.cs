/*
 * Draws a check box glyph in a cell and toggles a bool property when the glyph is clicked and
 * released. It runs in two modes. A plain renderer reads and writes the column property. An
 * enabled renderer always counts as enabled, reads EnabledProperty and draws the base text to the
 * right of the glyph. OnMouseMove computes the glyph hit box and hover state, OnMouseDown starts a
 * press only inside that box, and OnMouseUp toggles the value if the release is still inside.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MivaTro.Enterprise.Infrastructure.Attributes;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers {
    public class CheckBoxSubItemRenderer : TextSubItemRenderer {

        public const int LeftOffset = 5;
        
        /// <summary>
        /// The glyph size, measured once in the static constructor on a scratch bitmap and shared
        /// for layout and hit tests.
        /// </summary>
        public static Size CheckBoxSize { get; set; }

        static CheckBoxSubItemRenderer() {
            using (var graphics = Graphics.FromImage(new Bitmap(30, 30))) {
                CheckBoxSize = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);
            }
        }
        
        private Rectangle checkBoxBounds;
        private bool mouseDown;
        private bool mouseOver;
        private bool value;
        private readonly bool isEnabledRenderer;

        public CheckBoxSubItemRenderer(ListViewItem item, ColumnProperty property) : base(item, property) {
        }

        public CheckBoxSubItemRenderer(ListViewItem item, ColumnProperty property, bool isEnabledRenderer) : base(item, property) {
            this.isEnabledRenderer = isEnabledRenderer;
        }

        public override bool IsDefaultState {
            get { return !mouseDown && !mouseOver; }
        }

        public new bool Enabled {
            get {
                if (isEnabledRenderer) {
                    return true;
                }
                return base.Enabled;
            }
        }

        public override ColumnProperty Property {
            get {
                if (isEnabledRenderer) {
                    return EnabledProperty;
                }
                return property;
            }
        }

        protected override void DrawSubItem(Graphics graphics, Rectangle bounds) {
            DrawBackground(graphics, bounds);

            value = (bool)Property.GetValue(item.Tag);

            var location = bounds.Location.Clone();
            location.X += LeftOffset;
            location.Y += bounds.Height.GetCenterOffset(CheckBoxSize.Height);

            // The state is built by arithmetic on CheckBoxState, whose unchecked values run 1 to 4
            // and checked values 5 to 8, in normal, hot, pressed, disabled order. Example: checked
            // and hovered gives 1 + 4 + 1 = 6, which is CheckedHot.
            var state = CheckBoxState.UncheckedNormal;
            if (value) {
                state += 4;
            }
            // A disabled list view also gets the disabled glyph, even when this renderer is
            // enabled.
            if (!Enabled || !listView.Enabled) {
                state += 3;
            } else if (mouseDown && mouseOver) {
                state += 2;
            } else if (mouseOver) {
                state++;
            }
            CheckBoxRenderer.DrawCheckBox(graphics, location, state);

            displayedValue = value.ToString();

            if (isEnabledRenderer) {
                var textBounds = bounds.Clone();
                // The text starts 10 pixels past the glyph width, and its width shrinks by the
                // same amount.
                var offset = CheckBoxSize.Width + 10;
                textBounds.X += offset;
                textBounds.Width -= offset;
                base.DrawSubItem(graphics, textBounds);
            }
        }

        public override bool OnMouseDown(MouseEventArgs e) {
            if (!Enabled || !checkBoxBounds.Contains(e.Location)) {
                return false;
            }
            mouseDown = true;
            DrawSubItem();
            return true;
        }

        public override bool OnMouseMove(MouseEventArgs e) {
            if (mouseDown) {
                if ((e.Button & MouseButtons.Left) != MouseButtons.Left) {
                    mouseDown = false;
                }
            }
            // The hit box is rebuilt on each move from the cell bounds, so OnMouseDown and
            // OnMouseUp rely on a move having happened first.
            checkBoxBounds = new Rectangle(subItem.Bounds.X + LeftOffset, subItem.Bounds.Y + subItem.Bounds.Height.GetCenterOffset(CheckBoxSize.Height), CheckBoxSize.Width, CheckBoxSize.Height);
            var checkBoxOver = checkBoxBounds.Contains(e.Location);
            if (checkBoxOver == mouseOver) {
                return false;
            }

            mouseOver = checkBoxOver;
            DrawSubItem();
            // Hover changes trigger a redraw but still return false, so a move is never claimed.
            return false;
        }

        public override bool OnMouseUp(MouseEventArgs e) {
            if (!mouseDown) {
                return false;
            }
            mouseDown = false;
            mouseOver = checkBoxBounds.Contains(e.Location);
            DrawSubItem();

            if (!mouseOver) {
                return false;
            }

            value = !value;
            // Only a plain renderer writes the flipped value back and raises OnChanged.
            if (!isEnabledRenderer) {
                Property.SetValue(item.Tag, value);
                OnChanged();
            }
            return true;
        }
    }
}
