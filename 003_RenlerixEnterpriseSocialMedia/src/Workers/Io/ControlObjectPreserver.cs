/*
 * Loads and saves a tab's control settings XML, found under the tab's working directory and
 * username, and leaves the file work to the preservable itself. Unlike the blacklist and playback
 * preservers it does not retry, and it skips saving without a validated license.
 */
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
using Renlerix.Enterprise.SocialMedia.Licensing;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io {
	public class ControlObjectPreserver : IObjectPreserver
	{
		public void WriteObject(IPreservable obj)
		{
			if (!LicenseManager.Instance.Validated) return;
            var preservable = (ControlPreservable)obj;
            preservable.WriteObject(FileIo.FormatTabFilePath(preservable.UserTab.GeneralOptions.WorkingDirectory, preservable.UserTab.GeneralOptions.Username, FileIo.ControlFilename, FileIo.XmlExtension));
		}

        public void ReadObject(IPreservable obj) {
            var preservable = (ControlPreservable)obj;
            var file = new System.IO.FileInfo(FileIo.FormatTabFilePath(preservable.UserTab.GeneralOptions.WorkingDirectory, preservable.UserTab.GeneralOptions.Username, FileIo.ControlFilename, FileIo.XmlExtension));
            // A missing or zero-length file is skipped, so the preservable keeps its current
            // values.
            if (file.Exists && file.Length > 0) preservable.ReadObject(file.FullName);
        }
	}
}
