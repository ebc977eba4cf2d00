/*
 * Restores a minimized form through the Win32 ShowWindow call with SW_RESTORE; forms in any other
 * window state are left unchanged.
 */
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Windows;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
   public static class FormExtensions
   {
      const uint SW_RESTORE = 0x09;

      public static void Restore(this Form form)
      {
         if (form.WindowState == FormWindowState.Minimized)
            User32.ShowWindow(form.Handle, SW_RESTORE);
      }
   }
}
