/*
 * Exercises the infrastructure user-interface controls on real, shown forms. ListViewEditor builds
 * its columns and editors from the attributes on Row, the font lookups run, ProgressBarWithText
 * paints its fill and text, and ObjectEditorForm closes only after RowEditor validates. The checks
 * read what a user would see, such as child controls, focus, selection or pixels from
 * DrawToBitmap, and then the values written back into the bound rows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers;
using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;
using MivaTro.Enterprise.Infrastructure.Windows;
using MivaTro.Enterprise.Infrastructure.Windows.FontManager;
using Xunit;

namespace Shout.Tests.Infrastructure
{
    public class UserInterfaceTests
    {
        /// <summary>
        /// Row's attributes drive ListViewEditor. Side has no attribute, yet the test finds a
        /// ComboBox editing it.
        /// </summary>
        public class Row
        {
            [EnabledProperty]
            public bool Enabled { get; set; }

            [ColumnWidth(80)]
            [SubItemEditor(typeof(TextBoxSubItemEditor))]
            public string Format { get; set; }

            public DockStyle Side { get; set; }

            [SubItemRenderer(typeof(CheckSubItemRenderer))]
            public bool Live { get; set; }
        }

        /// <summary>
        /// Counts each ValidateObject call and answers with Valid, so a test can refuse one OK and
        /// accept the next.
        /// </summary>
        private class RowEditor : UserControl, IObjectEditor<Row>
        {
            public int Validations;
            public bool Valid;
            public string ObjectName { get { return "Row"; } }
            public Image ObjectImage { get { return null; } }
            public Row Object { get; set; }
            public bool ValidateObject() { Validations++; return Valid; }
        }

        [Fact]
        public void ListViewEditorBuildsColumnsAndWritesAnEditToTheRow()
        {
            var rows = new List<Row> { new Row { Enabled = true, Format = "a" }, new Row { Enabled = true, Format = "b" } };
            var changed = new List<string>();
            using (var form = new Form())
            {
                var listView = new ListViewEditor { Dock = DockStyle.Fill };
                listView.ObjectChanged += (value, name) => changed.Add(name);
                form.Controls.Add(listView);
                form.Show();
                listView.SetList(rows);
                // The Enabled property becomes the row checkbox; the others become columns in order.
                Assert.True(listView.CheckBoxes);
                Assert.Equal(new[] { "Format", "Side", "Live" }, listView.Columns.Cast<ColumnHeader>().Select(column => column.Text));
                Assert.Equal(80, listView.Columns[0].Width);

                // The new row's first editor is the Side combo box: Format, in column 0, shows the
                // row checkbox instead of an editor.
                listView.FocusNewItem();
                // Pumps pending window messages so the selection and focus that follow
                // FocusNewItem are settled before the asserts read them.
                Application.DoEvents();
                Assert.True(listView.Items[1].Selected);
                var comboBox = listView.Controls.OfType<ComboBox>().Single();
                Assert.True(comboBox.Visible && comboBox.Focused);
                comboBox.SelectedItem = DockStyle.Left;
                // Choosing Left is written only to the selected row, rows[1]; rows[0] keeps its
                // default, None.
                Assert.Equal(DockStyle.Left, rows[1].Side);
                Assert.Equal(DockStyle.None, rows[0].Side);
                // Distinct allows the event to fire more than once for one edit; Side must be the
                // only name reported.
                Assert.Equal(new[] { "Side" }, changed.Distinct());
            }
        }

        // The font classes start without a system folder (Mono), and the progress bar paints
        // its value without visual styles: 40 of 100 fills the left of the bar only.
        [Fact]
        public void FontClassesStartAndProgressBarPaintsItsValue()
        {
            Assert.Null(FontManager.GetFont("No such font"));
#pragma warning disable 618
            Assert.Equal(Path.Combine(FontManager.WindowsFontDirectory, "No such font.ttf"), new FontInstaller().FetchFilename("No such font"));
#pragma warning restore 618

            using (var bar = new PartlyPaintedBar { Size = new Size(100, 10), Maximum = 100, Value = 40 })
            using (var bitmap = new Bitmap(100, 10))
            using (var part = new Bitmap(100, 10))
            using (var graphics = Graphics.FromImage(part))
            {
                bar.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 10));
                // With Value 40 of 100, x = 20 lies in the fill and x = 60 and x = 90 lie past it,
                // so the first pair differs and the second pair matches.
                Assert.NotEqual(bitmap.GetPixel(60, 5), bitmap.GetPixel(20, 5));
                Assert.Equal(bitmap.GetPixel(60, 5), bitmap.GetPixel(90, 5));
                // A repaint of the left half alone still fills 40 of the control's 100 pixels.
                bar.PaintPart(graphics, new Rectangle(0, 0, 50, 10));
                // A fill scaled to the 50-pixel clip would end at x = 20 and leave x = 30
                // unfilled, so this match shows the fill is sized from the control's width.
                Assert.Equal(bitmap.GetPixel(20, 5), part.GetPixel(30, 5));
            }

            // Top-aligned text is drawn at the top, bottom-aligned text at the bottom.
            foreach (var align in new[] { ContentAlignment.TopLeft, ContentAlignment.BottomLeft })
            {
                using (var bar = new ProgressBarWithText { Size = new Size(100, 60), DrawText = true, Text = "Xy", TextAlign = align })
                using (var bitmap = new Bitmap(100, 60))
                {
                    bar.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 60));
                    // A row is inked when any pixel in it differs from that row's pixel at x = 99,
                    // which the left-aligned text leaves as background.
                    var inkedRows = Enumerable.Range(0, 60).Where(y => Enumerable.Range(0, 100).Any(x => bitmap.GetPixel(x, y) != bitmap.GetPixel(99, y))).ToList();
                    Assert.NotEmpty(inkedRows);
                    Assert.True(align == ContentAlignment.TopLeft ? inkedRows.Max() < 30 : inkedRows.Min() >= 30);
                }
            }
        }

        private class PartlyPaintedBar : ProgressBarWithText
        {
            /// <summary>
            /// Calls the protected OnPaint with a clip smaller than the control, as a partial
            /// repaint would.
            /// </summary>
            public void PaintPart(Graphics graphics, Rectangle clip)
            {
                OnPaint(new PaintEventArgs(graphics, clip));
            }
        }

        [Fact]
        public void ObjectEditorFormClosesWithOkOnlyForAValidObject()
        {
            var editor = new RowEditor { Size = new Size(200, 100) };
            var row = new Row();
            using (var form = new ObjectEditorForm<Row>(editor))
            {
                // The clicks run from Shown because AddObject returns its result only after the
                // form closes. The first click meets Valid false and must leave the form open; the
                // second click closes it, which makes two validations.
                form.Shown += (sender, e) =>
                {
                    form.AcceptButton.PerformClick();
                    Assert.True(form.Visible);
                    editor.Valid = true;
                    form.AcceptButton.PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.AddObject(row));
                Assert.Same(row, editor.Object);
                Assert.Equal(2, editor.Validations);
                Assert.Contains("Row", form.Text);
            }
        }
    }
}
