/*
 * Exposes the Win32 HideCaret and ShowCaret functions of user32.dll as static methods on a class
 * whose private constructor prevents instances.
 */
using System;
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker.Utility
{
    public class Caret
    {
        #region Constructor

        private Caret()
        {
        }

        #endregion

        #region Methods

        [DllImport("user32.dll")]
        public static extern int HideCaret(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern int ShowCaret(IntPtr hwnd);

        #endregion
    }
}
