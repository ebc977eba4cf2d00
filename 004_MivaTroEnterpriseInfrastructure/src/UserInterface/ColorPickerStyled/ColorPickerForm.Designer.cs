namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerStyled
{
    partial class ColorPickerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.colorPickerControl = new DesignerColorPickerControl();
            this.SuspendLayout();
            // 
            // colorPickerControl
            // 
            this.colorPickerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPickerControl.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.colorPickerControl.Location = new System.Drawing.Point(0, 0);
            this.colorPickerControl.Margin = new System.Windows.Forms.Padding(0);
            this.colorPickerControl.Name = "colorPickerControl";
            this.colorPickerControl.Size = new System.Drawing.Size(287, 261);
            this.colorPickerControl.TabIndex = 0;
            this.colorPickerControl.SelectedColorChanged += new System.Action<System.Drawing.Color>(this.colorPickerControl_SelectedColorChanged);
            this.colorPickerControl.ColorDialogLaunched += new System.Action(this.colorPickerControl_ColorDialogLaunched);
            this.colorPickerControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.colorPickerControl_KeyUp);
            // 
            // ColorPickerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 261);
            this.ControlBox = false;
            this.Controls.Add(this.colorPickerControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ColorPickerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        private DesignerColorPickerControl colorPickerControl;
    }
}
