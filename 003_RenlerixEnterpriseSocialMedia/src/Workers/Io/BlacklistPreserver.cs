/*
 * Loads and saves a tab's blacklisted posts as an XML file whose path comes from the tab's working
 * directory and username. Both directions retry a failing file operation with 250 ms pauses and
 * then give up silently. Saving is skipped unless the license is validated.
 */
using System;
using System.IO;
using System.Threading;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
using Renlerix.Enterprise.SocialMedia.Licensing;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
	public class BlacklistPreserver : IObjectPreserver
	{
		public void ReadObject(IPreservable obj)
		{
			var preservable = (BlacklistPreservable)obj;
			var path = FileIo.FormatTabFilePath(preservable.UserTab.GeneralOptions.WorkingDirectory, preservable.UserTab.GeneralOptions.Username, FileIo.BlacklistFilename, FileIo.XmlExtension);
			// The tries run with attempt 0 through 4, so a failure gets five opens and four sleeps
			// (about one second). A missing file also ends up here and leaves Posts unchanged.
			const int attempts = 4;			
			var attempt = 0;
			while(true)
			{
			    try
			    {
			        using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			        {
			            var blocked = fs.ReadObject<BlacklistPreservable>();
			            if (blocked != null) preservable.Posts = blocked.Posts;
			            break;
			        }
			    }
			    catch (Exception)
			    {
			        if (attempt == attempts)
			        {
			            break;
			        }
			        attempt++;
			        Thread.Sleep(250);
			    }
			}
		}

		public void WriteObject(IPreservable obj)
		{
			if (!LicenseManager.Instance.Validated) return;
			var preservable = (BlacklistPreservable) obj;
			const int attempts = 4;
			var attempt = 0;
            var path = FileIo.FormatTabFilePath(preservable.UserTab.GeneralOptions.WorkingDirectory, preservable.UserTab.GeneralOptions.Username, FileIo.BlacklistFilename, FileIo.XmlExtension);
			while(true) {
				try {
					using (var fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None)) {
						// Truncating before writing stops a shorter document from leaving stale
						// bytes of the old file. FileShare.None makes concurrent readers fail and
						// retry until the write ends.
						fs.SetLength(0);
						fs.WriteObject(preservable);
					    break;
					}
				} catch (Exception) {
                    if (attempt == attempts)
                    {
                        break;
                    }
                    attempt++;
				    Thread.Sleep(250);
				}
			}
		}
	}
}
