/*
 * A text box for a single color component, limited to three characters. Top-row digit keys count
 * as input keys. Of the dialog keys, only Tab, Backspace and Shift+Tab reach normal processing;
 * every other dialog key is reported as handled. If focus leaves while the box is blank or
 * whitespace-only, the text becomes "0".
 */
using System;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    internal class ComponentTextBox : TextBox
    {
        internal ComponentTextBox()
        {
            MaxLength = 3;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            bool isInputKey = base.IsInputKey(keyData);
            // keyData includes modifier bits, so Shift with a digit falls outside the D0 to D9
            // range and is not forced to be an input key.
            Int32 keyCode = (Int32)keyData;
            if (((keyCode >= (Int32)Keys.D0) && (keyCode <= (Int32)Keys.D9)))
            {
                isInputKey = true;
            }
            return isInputKey;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool handled = true;
            Int32 keyCode = (Int32)keyData;
            if ((keyCode == (Int32)Keys.Tab) || (keyCode == (Int32)Keys.Back) || (keyCode == (Int32)(Keys.Shift | Keys.Tab))) //tab is 9, backspace is 8, shift+tab is 65545
            {
                handled = base.ProcessDialogKey(keyData);
            }
            // Returning true for every other key marks it as handled, so it is not passed on to
            // dialog processing.
            return handled;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (Text.Trim().Equals(string.Empty))
            {
                Text = "0";
            }
        }
    }
}
