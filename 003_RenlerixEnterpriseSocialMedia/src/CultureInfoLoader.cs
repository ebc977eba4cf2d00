/*
 * Sets the UI thread's interface culture at startup from saved language settings, falling back to
 * the system culture.
 */
#region Using Directives

using System.Globalization;
using System.IO;
using System.Threading;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

#endregion

namespace Renlerix.Enterprise.SocialMedia
{
    public static class CultureInfoLoader
    {
        #region Constants

        private const string Filename = "app.xml";

        #endregion

        public static void SetCulture()
        {
            var file = new CultureInfoFile();

            // Settings are read only when the app-data file exists; if it is missing the saved
            // choice is ignored.
            string appDataFilename = FileIo.FormatAppDataPath(Filename);
            if (File.Exists(appDataFilename))
            {
                file.ReadObject(appDataFilename);

                // Only an explicit opt-out of the system culture applies CurrentCulture from the
                // file.
                if (file.Languages.UseSystemCulture == false)
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(file.Languages.CurrentCulture);
                    return;
                }
            }

            // Reached when the file is absent or UseSystemCulture is true, so the UI culture
            // follows the formatting culture.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
        }
    }
}
