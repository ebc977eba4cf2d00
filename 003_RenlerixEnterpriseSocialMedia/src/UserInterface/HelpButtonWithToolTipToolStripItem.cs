/*
 * Hosts a HelpButtonWithToolTip so it can sit on a tool strip. AutoSize is turned off so the item
 * keeps a fixed width of 22 pixels. Tooltip title and text are passed through to the hosted
 * button.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using MivaTro.Enterprise.Infrastructure.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class HelpButtonWithToolTipToolStripItem : ToolStripControlHost
    {
        private readonly HelpButtonWithToolTip button;

        public HelpButtonWithToolTipToolStripItem()
            : base(new HelpButtonWithToolTip())
        {
            // The hosted control is the button created in the base constructor call, kept here so
            // InitializeToolTip can reach it.
            button = Control as HelpButtonWithToolTip;

            AutoSize = false;
            Width = 22;
        }

        /// <summary>
        /// Exposes the base alignment again, marked localizable, so the designer can store it with
        /// localized resources.
        /// </summary>
        [Localizable(true)]
        public ToolStripItemAlignment Alignment
        {
            get { return base.Alignment; }
            set { base.Alignment = value; }
        }

        public void InitializeToolTip(string title, string text)
        {
            button.InitializeToolTip(title, text);
        }
    }
}
