/*
 * A NumericUpDown that adds optional wrap-around at its limits, mouse-wheel stepping scaled by
 * Shift and Control, and value changes by dragging with the right mouse button. A right press
 * records a location. Once the pointer on the inner text box leaves a square of dragThreshold
 * around that point, drag mode starts: the cursor changes, events fire, and each move adds the
 * pixel distance times Increment. A right release ends the drag, or shows the control's own
 * context menu when no drag happened. Wheel and drag changes are clamped to Minimum and Maximum
 * instead of wrapping.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Drawing;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
   public class NumericControl : NumericUpDown
   {
      /// <summary>
      /// One standard wheel notch reports a Delta of 120.
      /// </summary>
      const int wheelDelta = 120;

      int dragThreshold;
      Control upDownControl;
      TextBox textBox;
      bool mouseDown;
      Point mouseDownLocation;
      Point previousDragLocation;
      bool mouseDrag;
      ContextMenuStrip contextMenu;
      IContainer components;

      public NumericControl()
      {
         InitializeComponent();
         // The cast applies to Dpi alone before the multiplication by 4, so any fraction is
         // dropped first.
         this.dragThreshold = (int)GraphicsExtensions.Dpi * 4;
         // Relies on NumericUpDown's child order: index 0 is the up-down buttons and index 1 is
         // the text box.
         this.upDownControl = this.Controls[0];
         this.textBox = this.Controls[1] as TextBox;
         // Built-in text box shortcuts are turned off; textBox_PreviewKeyDown then marks Ctrl+C
         // and Ctrl+V as input keys.
         this.textBox.ShortcutsEnabled = false;
         this.textBox.PreviewKeyDown += new PreviewKeyDownEventHandler(textBox_PreviewKeyDown);
         this.textBox.MouseMove += new MouseEventHandler(textBox_MouseMove);
      }

      public NumericControl(IContainer container)
         : this()
      {
         if (container != null)
         {
            container.Add(this);
         }
      }

      /// <summary>
      /// When true, UpButton at Maximum jumps to Minimum and DownButton at Minimum jumps to
      /// Maximum.
      /// </summary>
      public Boolean RollOver { get; set; }

      public Boolean MouseDrag 
      {
         get
         {
            return this.mouseDrag;
         }
         private set
         {
            // Events fire only on an actual change of state, so setting the same value twice
            // raises nothing.
            if (this.mouseDrag != value)
            {
               this.mouseDrag = value;
               if (this.mouseDrag)
               {
                  this.textBox.Cursor = Cursors.SizeAll;
                  if (this.MouseDragStarted != null)
                     this.MouseDragStarted(this, EventArgs.Empty);
               }
               else
               {
                  this.textBox.Cursor = Cursors.IBeam;
                  if (this.MouseDragFinished != null)
                     this.MouseDragFinished(this, EventArgs.Empty);
               }
            }
         }
      }

      public event EventHandler MouseDragStarted;

      public event EventHandler MouseDragFinished;

      /// <summary>
      /// Only the inner text box is repainted.
      /// </summary>
      public override void Refresh()
      {
         this.Controls[1].Refresh();
      }

      public override void UpButton()
      {
         if (!this.ReadOnly)
         {
            // Wrap-around needs exact equality with the limit; any other value steps normally
            // through the base method.
            if (this.RollOver && this.Value == this.Maximum)
            {
               this.Value = this.Minimum;
               return;
            }
            base.UpButton();
         }
      }

      public override void DownButton()
      {
         if (!this.ReadOnly)
         {
            if (this.RollOver && this.Value == this.Minimum)
            {
               this.Value = this.Maximum;
               return;
            }
            base.DownButton();
         }
      }
      
      /// <summary>
      /// The menu is kept in a private field without being passed to the base property;
      /// NumericControl_MouseUp shows it after a right click that did not become a drag.
      /// </summary>
      public override ContextMenuStrip ContextMenuStrip
      {
         get
         {
            return this.contextMenu;
         }
         set
         {
            this.contextMenu = value;
         }
      }

      protected override void OnMouseWheel(MouseEventArgs e)
      {
         if (e.Delta != 0 && !this.ReadOnly)
         {          
            // With Increment 1, one notch (Delta 120) adds 1, Shift makes it 10, and Control makes
            // it 0.1. With both held, ×10 and then ÷10 leaves 1. Clamping follows, because the
            // Value setter rejects out-of-range values.
            decimal value = this.Increment * e.Delta / wheelDelta;
            if ((ModifierKeys & Keys.Shift) != 0)
               value *= 10;
            if ((ModifierKeys & Keys.Control) != 0)
               value /= 10;
            decimal result = this.Value + value;
            if (result > this.Maximum)
               result = this.Maximum;
            else if (result < this.Minimum)
               result = this.Minimum;
            this.Value = result;
         }
      }

      void textBox_MouseMove(object sender, MouseEventArgs e) 
      {        
         if (this.mouseDown && !this.mouseDrag)
         {
            // A zero-size rectangle at the press point, inflated by the threshold on each side,
            // gives a square 2 × dragThreshold wide centred on that point.
            Rectangle rect = new Rectangle(this.mouseDownLocation, new Size());
            rect.Inflate(this.dragThreshold, this.dragThreshold);
            if (!rect.Contains(e.Location))
            {
               this.MouseDrag = true;
               // The first step is measured from the press point, so the distance moved before the
               // drag started counts too.
               this.previousDragLocation = this.mouseDownLocation;
               // Focus moves from the text box to the up-down part while dragging.
               this.upDownControl.Focus();
            }
         }

         if (this.mouseDrag)
         {
            // Right and up both increase the value: moving 3 pixels right and 2 up adds 5 ×
            // Increment. Shift (×10) wins over Control (÷10) here, unlike the wheel, where both
            // apply.
            decimal value = (decimal)(e.X - this.previousDragLocation.X + (this.previousDragLocation.Y - e.Y));
            value *= this.Increment;
            if ((ModifierKeys & Keys.Shift) == Keys.Shift)
            {
               value *= 10;
            }
            else if ((ModifierKeys & Keys.Control) == Keys.Control)
               value /= 10;
            decimal result = this.Value + value;
            if (result > this.Maximum)
               result = this.Maximum;
            else if (result < this.Minimum)
               result = this.Minimum;
            this.Value = result;
            // Storing the current point makes each move add only the distance since the previous
            // event.
            this.previousDragLocation = e.Location;            
         }
      }

      void NumericControl_MouseDown(object sender, MouseEventArgs e) 
      {
         // A read-only control records no press, so no drag can start.
         if (this.ReadOnly)
            return;
         // Only the right button is tracked; left-button presses keep the normal text box
         // behaviour.
         if (e.Button == MouseButtons.Right)
         {
            this.mouseDown = true;
            this.mouseDownLocation = e.Location;
         }
      }

      void NumericControl_MouseUp(object sender, MouseEventArgs e) 
      {
         if (e.Button == MouseButtons.Right)
         {
            // ReadOnly is not checked here, so the context menu still appears on a read-only
            // control.
            this.mouseDown = false;
            if (this.mouseDrag)
            {
               this.MouseDrag = false;
            }
            else if (this.contextMenu != null)
            {
               // e.Location is relative to this control, because the handler is attached to the
               // control itself.
               this.contextMenu.Show(this, e.Location);
            }
         }
      }

      void textBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) 
      {   
         // Ctrl+C and Ctrl+V are marked as input keys so the text box receives them as ordinary
         // key input.
         if (e.Control)
         {
            if (e.KeyCode == Keys.C || e.KeyCode == Keys.V)
               e.IsInputKey = true;
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
      }

      /// <summary>
      /// Wires the control's own MouseDown and MouseUp handlers inside BeginInit and EndInit.
      /// </summary>
      private void InitializeComponent()
      {
         ((ISupportInitialize)this).BeginInit();
         this.SuspendLayout();
         this.MouseDown += new MouseEventHandler(this.NumericControl_MouseDown);
         this.MouseUp += new MouseEventHandler(this.NumericControl_MouseUp);
         ((ISupportInitialize)this).EndInit();
         this.ResumeLayout(false);
      }
   }
}
