/*
 * Saves and loads the application information preservable as XML in the application data folder.
 * The serialising itself is left to the object's own WriteObject and ReadObject, called with the
 * formatted path.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
    using MivaTro.Enterprise.Infrastructure.Xml;

    public class ApplicationInformationObjectPreserver : IObjectPreserver
    {
        private const string Filename = "app.xml";

        public void WriteObject(IPreservable obj)
        {
            var applicationInformation = (ApplicationInformationPreservable)obj;
            var path = FileIo.FormatAppDataPath(Filename);

            applicationInformation.WriteObject(path);
        }

        public void ReadObject(IPreservable obj)
        {
            var applicationInformation = (ApplicationInformationPreservable)obj;
            var path = FileIo.FormatAppDataPath(Filename);

            // Reading is skipped when the file does not exist, so the object keeps its in-memory
            // values.
            if (System.IO.File.Exists(path))
            {
                applicationInformation.ReadObject(path);
            }
        }
    }
}
