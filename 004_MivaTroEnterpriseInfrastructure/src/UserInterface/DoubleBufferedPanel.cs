/*
 * A UserControl that turns on double buffering at construction and exposes the Selectable control
 * style as AllowFocus, so the panel can be made focusable. The components container created in
 * InitializeComponent is disposed together with the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
   public class DoubleBufferedPanel : UserControl
   {
      private IContainer components;

      public DoubleBufferedPanel()
      {
         InitializeComponent();
         this.DoubleBuffered = true;
      }

      public bool AllowFocus
      {
         get
         {
            return this.GetStyle(ControlStyles.Selectable);
         }
         set
         {
            this.SetStyle(ControlStyles.Selectable, value);
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         components = new Container();
         this.AutoScaleMode = AutoScaleMode.Font;
      }
   }
}
