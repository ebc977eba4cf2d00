/*
 * Saves and loads a tab's input posts as the "username posts.xml" file in the tab's working
 * directory. Both directions retry when the file cannot be opened, sleeping 250 ms between tries,
 * so a file briefly held elsewhere is waited out. Writing needs a validated license and takes an
 * exclusive handle. Reading shares the file with other readers and copies the loaded accounts,
 * search tokens and user lists into the caller's object.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    using System;
    using System.Threading;

    using Renlerix.Enterprise.SocialMedia.Licensing;
    using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
    using MivaTro.Enterprise.Infrastructure.Xml;
    using MivaTro.Enterprise.Logging;

    public class InputPostsObjectPreserver : IObjectPreserver
    {
        public void WriteObject(IPreservable obj)
        {
            if (!LicenseManager.Instance.Validated)
            {
                return;
            }

            var posts = (InputPostsPreservable)obj;

            // attempt starts at 0, and the loop stops once a failure finds it equal to
            // MaxAttempts. That allows 5 tries in all and at most 4 sleeps, about one second of
            // waiting. The same counting applies in ReadObject.
            const int MaxAttempts = 4;
            int attempt = 0;

            string path = FileIo.FormatTabFilePath(posts.UserTab.GeneralOptions.WorkingDirectory, posts.UserTab.GeneralOptions.Username, FileIo.InputPostsFilename, FileIo.XmlExtension);

            while (true)
            {
                try
                {
                    // OpenOrCreate followed by SetLength(0) empties an existing file before
                    // writing, so shorter content leaves no old bytes at the end. FileShare.None
                    // keeps other handles out during the write.
                    using (var stream = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
                    {
                        stream.SetLength(0);
                        XmlExtensions.WriteObject(stream, posts);
                    }

                    break;
                }
                catch (Exception e)
                {
                    if (attempt == MaxAttempts)
                    {
                        // Only the final failure is logged; earlier ones just lead to a retry.
                        LogManager.Log("InputPostsObjectPreserver", $"Failed to write input posts to {path}", e);
                        break;
                    }

                    attempt++;

                    Thread.Sleep(250);
                }
            }
        }

        public void ReadObject(IPreservable obj)
        {
            var posts = (InputPostsPreservable)obj;

            var path = FileIo.FormatTabFilePath(posts.UserTab.GeneralOptions.WorkingDirectory, posts.UserTab.GeneralOptions.Username, FileIo.InputPostsFilename, FileIo.XmlExtension);

            const int MaxAttempts = 4;
            int attempt = 0;

            while (true)
            {
                try
                {
                    // FileMode.Open throws when the file is missing, which also takes the retry
                    // path. A missing file therefore costs all five tries before the method
                    // returns with the object unchanged.
                    using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        var streamPosts = XmlExtensions.ReadObject<InputPostsPreservable>(stream);

                        // A null result leaves the caller's collections as they were.
                        if (streamPosts != null)
                        {
                            posts.Accounts = streamPosts.Accounts;

                            posts.SearchTokens = streamPosts.SearchTokens;

                            posts.UserLists = streamPosts.UserLists;
                        }

                        break;
                    }
                }
                catch (Exception)
                {
                    // If we failed to read the object, and we haven't tried too many times, try again.
                    // If we failed too many times, we're just going to stop. For now, at least.
                    if (attempt == MaxAttempts)
                    {
                        break;
                    }

                    attempt++;

                    // Sleep for a bit, perhaps the file will be free soon.
                    Thread.Sleep(250);
                }
            }
        }
    }
}
