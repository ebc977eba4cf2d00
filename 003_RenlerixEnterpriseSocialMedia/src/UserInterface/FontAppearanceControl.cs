/*
 * Edits the font of a ListAppearanceObject. Assigning AppearanceObject loads its font into the
 * picker. After that, each change in the picker writes the chosen font back into the stored
 * object. The reset button sets both the picker and the object back to the application font.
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
    public partial class FontAppearanceControl : UserControl
    {
        private ListAppearanceObject appearance;

        public FontAppearanceControl()
        {
            InitializeComponent();

            // Default caption, which callers can replace through ObjectName; that property reads
            // and writes the heading label's text.
            ObjectName = Resources.FontAppearance;
            Font = ApplicationFont.Font;

            // Starts with a new object so that font changes have a target before AppearanceObject
            // is assigned.
            appearance = new ListAppearanceObject();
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
                fontPickerControl.FontValue = appearance.Font;
            }
        }
        public string ObjectName
        {
            get { return appearanceLabel.Text; }
            set { appearanceLabel.Text = value; }
        }

        private void OnFontChanged()
        {
            appearance.Font = fontPickerControl.FontValue;
        }

        private void OnResetClick(object sender, EventArgs e)
        {
            fontPickerControl.FontValue = ApplicationFont.Font;
            appearance.Font = ApplicationFont.Font;
        }
    }
}
