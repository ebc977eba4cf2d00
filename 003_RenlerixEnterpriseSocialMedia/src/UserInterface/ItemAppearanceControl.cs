/*
 * Edits the text and back colors of a ListAppearanceObject with two color pickers and a preview
 * label. Assigning AppearanceObject pushes its colors into the pickers and the preview. Each
 * picker change writes its color into the object, recolors the preview and raises
 * AppearanceChangedHandler. The reset button loads the default for the object's AppearanceType and
 * also raises the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public partial class ItemAppearanceControl : UserControl
    {
        private ListAppearanceObject appearance;

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check when nobody has
        /// subscribed.
        /// </summary>
        public event EventHandler AppearanceChangedHandler = delegate { };
        
        public ItemAppearanceControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ListAppearanceObject AppearanceObject
        {
            get { return appearance; }
            set
            {
                appearance = value;
                textColorPicker.Color = appearance.TextColor;
                backColorPicker.Color = appearance.BackColor;
                previewValueLabel.ForeColor = appearance.TextColor;
                previewValueLabel.BackColor = appearance.BackColor;
            }
        }
        public string ObjectName
        {
            get { return appearanceLabel.Text; }
            set { appearanceLabel.Text = value; }
        }

        private void BackColorPickerColorChanged()
        {
            appearance.BackColor = backColorPicker.Color;
            previewValueLabel.BackColor = appearance.BackColor;
            RaiseAppearanceChanged();
        }

        /// <summary>
        /// Passes the appearance object as the sender, not this control.
        /// </summary>
        private void RaiseAppearanceChanged()
        {
            AppearanceChangedHandler(appearance, EventArgs.Empty);
        }

        private void ResetToDefaultButtonClick(object sender, EventArgs e)
        {
            // Goes through the property setter so the pickers and the preview are refreshed along
            // with the field; the event then carries the new default object.
            AppearanceObject = ListAppearanceObject.GetDefaultFor(appearance.AppearanceType);
            RaiseAppearanceChanged();
        }

        private void TextColorPickerColorChanged()
        {
            appearance.TextColor = textColorPicker.Color;
            previewValueLabel.ForeColor = appearance.TextColor;
            RaiseAppearanceChanged();
        }
    }
}
