/*
 * Application entry point that prepares the Windows Forms environment, applies the chosen culture
 * and runs the main window only after the instance check and license validation pass.
 */
#region Using Directives

using System;
using System.Threading;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.UserInterface;

#endregion

namespace Renlerix.Enterprise.SocialMedia
{
    internal static class Shout
    {
        /// <summary>
        /// Named system-wide mutex, created without taking ownership and closed when Main ends.
        /// </summary>
        private static readonly Mutex SetupMutex = new Mutex(false, "MivaTro_Shout");

        #region Private Methods
        [STAThread]
        private static void Main()
        {
            DefaultExceptionHandler.RegisterExceptionHandlers();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Runs before MainWindow is constructed so the form's localized resources use the
            // chosen culture.
            CultureInfoLoader.SetCulture();
           
            if (InstanceChecker.ShouldRun())
            {
                var mainForm = new MainWindow();
                // The window is built before the license check and is never shown when validation
                // fails.
                if (LicenseManager.Instance.Validated)
                {
                    Application.Run(mainForm);
                }
            }

            SetupMutex.Close();
        }
       #endregion
    }
}
