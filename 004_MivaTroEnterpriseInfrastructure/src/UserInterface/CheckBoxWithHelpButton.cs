/*
 * User control that pairs a check box with a HelpButtonWithToolTip, with layout taken from
 * resources. CheckBoxText, Checked, Enabled and the CheckBoxChecked event all pass straight
 * through to the inner check box. InitHelpButton hands the title and text to the help button,
 * which only builds its tool tip at that point. Until it is called, the help button shows no tip.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class CheckBoxWithHelpButton : UserControl
    {
        #region *** Private fields ***

        private IContainer components;
		private CheckBox checkBox1;
        private HelpButtonWithToolTip helpButtonWithToolTip1;

		#endregion

        #region *** Default constructor ***

        public CheckBoxWithHelpButton()
		{
			InitializeComponent();
        }

        #endregion

        #region *** Events ***

        /// <summary>
        /// Handlers are attached to checkBox1.CheckedChanged, so the sender they receive is the
        /// inner CheckBox, not this control.
        /// </summary>
        public event EventHandler CheckBoxChecked
        {
            add
            {
                checkBox1.CheckedChanged += value;
            }
            remove
            {
                checkBox1.CheckedChanged -= value;
            }
        }

		#endregion

        #region *** Properties ***

        [Category("My Properties")]
        [Description("Text belonging to the checkbox label")]
        [DisplayName("Check Box Text")]
        [Localizable(true)]
        public string CheckBoxText
        {
            get { return checkBox1.Text; }
            set { checkBox1.Text = value; }
        }

        [Category("My Properties")]
        [Description("State of check box")]
        [DisplayName("Check Box Checked")]
        public bool Checked
        {
            get {
                return checkBox1.Checked;
            }
            set {
                checkBox1.Checked = value;
            }
        }

        /// <summary>
        /// Hides UserControl.Enabled and toggles only the check box, leaving the help button
        /// usable. Code that holds a Control reference reaches the base property instead.
        /// </summary>
        public new bool Enabled
        {
            get {
                return checkBox1.Enabled;
            }
            set {
                checkBox1.Enabled = value;
            }
        }
        #endregion

        public void InitHelpButton(string title, string text)
        {
            helpButtonWithToolTip1.InitializeToolTip(title, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions, sizes and texts come from resources keyed by the strings "checkBox1",
        /// "helpButtonWithToolTip1" and "$this", so renaming a field also needs matching resource
        /// keys.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckBoxWithHelpButton));
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.helpButtonWithToolTip1 = new HelpButtonWithToolTip();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // helpButtonWithToolTip1
            // 
            resources.ApplyResources(this.helpButtonWithToolTip1, "helpButtonWithToolTip1");
            this.helpButtonWithToolTip1.Name = "helpButtonWithToolTip1";
            // 
            // CheckBoxWithHelpButton
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.helpButtonWithToolTip1);
            this.Controls.Add(this.checkBox1);
            this.Name = "CheckBoxWithHelpButton";

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
