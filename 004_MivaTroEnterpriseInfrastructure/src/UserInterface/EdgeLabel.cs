/*
 * Draws a caption with a group-box edge beside it: Text goes to the child label, the height is
 * pinned to one font line, and OnPaint draws a group box behind the label.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MivaTro.Enterprise.Infrastructure.UserInterface {
	public partial class EdgeLabel : UserControl {

		public EdgeLabel() {
			InitializeComponent();
			if(VisualStyleRenderer.IsSupported) {
				var renderer = new VisualStyleRenderer(VisualStyleElement.Button.GroupBox.Normal);
				label.ForeColor = renderer.GetColor(ColorProperty.TextColor);
			}

		}

		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text { 
			get {
				return label.Text;
			}
			set {
				label.Text = value;
			}
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
			// The sample's ascenders and descenders give a full line height, and the requested
			// height is ignored.
			Size textSize = TextRenderer.MeasureText("AaBbYyZz", Font);
			base.SetBoundsCore(x, y, width, textSize.Height, specified);
		}

		protected override void OnPaint(PaintEventArgs args) {
			base.OnPaint(args);
			Graphics g = args.Graphics;
			// The box starts at half height and overhangs the right and bottom, so only its top
			// edge and the left edge below it show.
			var rect = new Rectangle(0, Height / 2, Width + 20, Height * 2);
			if(Enabled) GroupBoxRenderer.DrawGroupBox(g, rect, GroupBoxState.Normal);
			else GroupBoxRenderer.DrawGroupBox(g, rect, GroupBoxState.Disabled);
		}
	}

}
