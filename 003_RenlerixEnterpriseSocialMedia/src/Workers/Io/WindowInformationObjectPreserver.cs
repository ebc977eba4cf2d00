/*
 * Saves and loads window information as XML in the application data folder through the object's
 * own WriteObject and ReadObject. A missing file makes ReadObject return without touching the
 * object.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
    using MivaTro.Enterprise.Infrastructure.Xml;

    public class WindowInformationObjectPreserver : IObjectPreserver
    {
        private const string Filename = "wininfo.xml";

        public void WriteObject(IPreservable obj)
        {
            var inf = (WindowInformationPreservable)obj;
            var path = FileIo.FormatAppDataPath(Filename);

            inf.WriteObject(path);
        }

        public void ReadObject(IPreservable obj)
        {
            var inf = (WindowInformationPreservable)obj;
            string path = FileIo.FormatAppDataPath(Filename);

            if (!System.IO.File.Exists(path))
            {
                return;
            }

            inf.ReadObject(path);
            // Read is set only after a load from an existing file, so it tells callers whether
            // saved window data was applied.
            inf.Read = true;
        }
    }
}
