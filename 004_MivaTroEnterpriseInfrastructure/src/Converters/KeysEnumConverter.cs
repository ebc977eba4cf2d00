/*
 * Formats a Windows Forms key combination as shortcut text. A bare Multiply, Divide or function
 * key is matched exactly. Anything else has its Ctrl, Alt and Shift bits peeled off in that fixed
 * order, each adding a prefix, and the remaining bits are written with the enum's own name, so
 * Control|Shift|A becomes "Ctrl+Shift+A".
 */
namespace MivaTro.Enterprise.Infrastructure.Converters
{
    using System.Text;
    using System.Windows.Forms;

    public static class KeysEnumConverter
    {
        public static string ConvertToString(Keys keys)
        {
            var output = new StringBuilder();
            var remainingKeys = keys;
            // These cases match only a key pressed without any modifier, so a function key with
            // Ctrl held falls to the default branch.
            switch (keys)
            {
                case Keys.Multiply:
                    remainingKeys ^= Keys.Multiply;
                    output.Append("*");
                    break;

                case Keys.Divide:
                    remainingKeys ^= Keys.Divide;
                    output.Append("/");
                    break;

                case Keys.F1:
                case Keys.F2:
                case Keys.F3:
                case Keys.F4:
                case Keys.F5:
                case Keys.F6:
                case Keys.F7:
                case Keys.F8:
                case Keys.F9:
                case Keys.F10:
                case Keys.F11:
                case Keys.F12:
                case Keys.F13:
                case Keys.F14:
                case Keys.F15:
                case Keys.F16:
                case Keys.F17:
                case Keys.F18:
                case Keys.F19:
                case Keys.F20:
                case Keys.F21:
                case Keys.F22:
                case Keys.F23:
                case Keys.F24:
                    // Appending the enum writes its name, such as "F5".
                    output.Append(remainingKeys);
                    break;

                default:
                    // CTRL
                    if ((keys & Keys.Control) == Keys.Control)
                    {
                        // The modifier tests read the original keys, while XOR clears the same bit
                        // from remainingKeys, so the name appended last no longer includes the
                        // modifier.
                        remainingKeys ^= Keys.Control;
                        output.Append("Ctrl+");
                    }

                    // ALT
                    if ((keys & Keys.Alt) == Keys.Alt)
                    {
                        remainingKeys ^= Keys.Alt;
                        output.Append("Alt+");
                    }

                    // SHIFT
                    if ((keys & Keys.Shift) == Keys.Shift)
                    {
                        remainingKeys ^= Keys.Shift;
                        output.Append("Shift+");
                    }

                    // Keys.KeyCode masks off the modifier bits so the key itself can be compared.
                    if ((keys & Keys.KeyCode) == Keys.Multiply)
                    {
                        remainingKeys ^= Keys.Multiply;
                        output.Append("*+");
                    }

                    if ((keys & Keys.KeyCode) == Keys.Divide)
                    {
                        remainingKeys ^= Keys.Divide;
                        output.Append("/+");
                    }

                    output.Append(remainingKeys);
                    break;
            }

            return output.ToString();
        }
    }
}
