/*
 * Color picker that keeps its colour as the BackColor of a docked label. Clicking the label opens
 * a ColorDialog seeded with the current colour; on OK it stores the chosen colour and raises
 * ColorChanged.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class ColorPickerControl : UserControl
	{
		public event Action ColorChanged;

        private IContainer components;
        private Label label;
        private ColorDialog colorDialog;

		public ColorPickerControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Setting Color from code does not raise ColorChanged; only a confirmed dialog does.
		/// </summary>
		public Color Color
		{
			get
			{
				return label.BackColor;
			}
			set
			{
                label.BackColor = value;
			}
		}

		private void label_Click(object sender, EventArgs e)
		{
			colorDialog.Color = Color;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				Color = colorDialog.Color;
				if (ColorChanged != null)
				{
					ColorChanged();
				}
			}
		}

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
            this.label = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(70, 21);
            this.label.TabIndex = 0;
            this.label.Click += new System.EventHandler(this.label_Click);
            // 
            // colorDialog
            // 
            this.colorDialog.Color = System.Drawing.SystemColors.Control;
            // 
            // ColorPickerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label);
            this.Name = "ColorPickerControl";
            this.Size = new System.Drawing.Size(70, 21);
            this.ResumeLayout(false);
        }
	}
}
