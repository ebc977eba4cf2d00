/*
 * Hosts a check box in a tool strip, passing check state, image, alignment and visual-style
 * properties through to the hosted control and re-raising its CheckedChanged event with this item
 * as sender. The constructor sets up the control once for auto-sized, left-aligned, text-only
 * display.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    /// <summary>
    /// Limits where the designer offers this item to ToolStrip surfaces.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripCheckBox : ToolStripControlHost
    {
        #region Fields

        /// <summary>
        /// Typed reference to the hosted control, so properties forward without casting each time.
        /// </summary>
        protected CheckBoxControl checkBox;

        #endregion

        #region Constructors
        
        public ToolStripCheckBox()
            : base(new CheckBoxControl())
        {
            // Retrieves the control handed to the base constructor, which here is always a
            // CheckBoxControl.
            checkBox = Control as CheckBoxControl;
            checkBox.AutoSize = true;
            checkBox.BackColor = Color.Transparent;

            checkBox.TextAlign = ContentAlignment.MiddleLeft;
            checkBox.ImageAlign = ContentAlignment.MiddleLeft;
            checkBox.TextImageRelation = TextImageRelation.ImageBeforeText;

            checkBox.Appearance = Appearance.Normal;
            checkBox.AutoCheck = true;
            checkBox.CheckAlign = ContentAlignment.MiddleLeft;
            checkBox.UseCompatibleTextRendering = false;
            checkBox.AutoEllipsis = false;
            checkBox.UseVisualStyleBackColor = true;

            checkBox.TextAlign = ContentAlignment.MiddleLeft;
            DisplayStyle = ToolStripItemDisplayStyle.Text;
            
            AutoSize = true;
            Margin = new Padding(2, 2, 0, 2); //This makes the checkBox line up nicely vertically

            // Subscribed once for the item's lifetime; the handler below re-raises the event from
            // this item.
            checkBox.CheckedChanged += CheckBox_CheckedChanged;
        }

        #endregion

        #region Properties

        public bool Checked
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return checkBox.CheckState; }
            set { checkBox.CheckState = value; }
        }

        /// <summary>
        /// These attributes show and serialize Image in the designer while the value itself is
        /// stored on the hosted check box.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override Image Image
        {
            get { return checkBox.Image; }
            set { checkBox.Image = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public ContentAlignment ImageAlign
        {
            get { return checkBox.ImageAlign; }
            set { checkBox.ImageAlign = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public ContentAlignment TextAlign
        {
            get { return checkBox.TextAlign; }
            set { checkBox.TextAlign = ContentAlignment.MiddleLeft; }
        }

        public bool UseVisualStyleBackColor
        {
            get { return checkBox.UseVisualStyleBackColor; }
            set { checkBox.UseVisualStyleBackColor = value; }
        }

        #endregion

        #region Events

        public event EventHandler CheckedChanged;
        /// <summary>
        /// Re-raises with this item as sender rather than the inner check box, so handlers can tell
        /// which tool strip item changed; with no subscribers nothing is raised.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }

        #endregion
    }
}
