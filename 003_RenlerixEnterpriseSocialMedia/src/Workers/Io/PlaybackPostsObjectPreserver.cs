/*
 * Loads and saves a tab's cued and on-air playback posts as an XML file named from the tab's
 * working directory and username. A failing open is retried with 250 ms pauses and then given up
 * silently. Saving requires a validated license.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io {
	using System;
	using System.IO;
    using System.Threading;
    using MivaTro.Enterprise.Infrastructure.Xml;
	using Objects.Preservables;
    using Renlerix.Enterprise.SocialMedia.Licensing;

	public class PlaybackPostsObjectPreserver : IObjectPreserver {
	    public void ReadObject(IPreservable obj) {
			var preservable = (PlaybackPostsPreservable)obj;
			var path = FileIo.FormatTabFilePath(preservable.UserTab.GeneralOptions.WorkingDirectory, preservable.UserTab.GeneralOptions.Username, FileIo.PlaybackPostsFilename, FileIo.XmlExtension);
		    // Attempt starts at 0 and is checked against 4 before it is incremented, so a failure
		    // gets five tries. A missing file also ends up here and leaves Cued and OnAir
		    // unchanged.
		    const int attempts = 4;
		    var attempt = 0;
		    while(true)
            {
                try
                {
                    using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var current = fs.ReadObject<PlaybackPostsPreservable>();
                        // A null result keeps the current lists rather than clearing them.
                        if (current != null)
                        {
                            preservable.Cued = current.Cued;
                            preservable.OnAir = current.OnAir;
                        }
                        break;
                    }
                }
                catch (Exception )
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

	    public void WriteObject(IPreservable obj) {
            if (!LicenseManager.Instance.Validated) return;
	        var preservable = (PlaybackPostsPreservable)obj;
			const int attempts = 4;
			var attempt = 0;
			var path = FileIo.FormatTabFilePath(preservable.UserTab.GeneralOptions.WorkingDirectory, preservable.UserTab.GeneralOptions.Username, FileIo.PlaybackPostsFilename, FileIo.XmlExtension);
			while(true) {
				try {
					using (var fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None)) {
						// The old content is cleared first so a shorter document can't leave
						// trailing bytes. The exclusive share makes readers retry until the write
						// ends.
						fs.SetLength(0);
						fs.WriteObject(preservable);
                        break;
					}
				} catch (Exception) {
					if(attempt==attempts) {
                        break;
					}
					attempt++;
					Thread.Sleep(250);
				}
			}
		}
	}
}
