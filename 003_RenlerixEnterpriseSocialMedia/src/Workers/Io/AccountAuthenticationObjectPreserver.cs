/*
 * Saves the account authentication manager as a binary-serialised file in the application data
 * folder, and loads it back. WriteObject replaces the file on each save. ReadObject leaves the
 * passed manager untouched when the file is absent; otherwise it copies the saved state into that
 * manager through CloneFrom, so callers keep their own instance.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    using System;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    using Renlerix.Enterprise.SocialMedia.Managers.Global;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Preservables;

    public class AccountAuthenticationObjectPreserver : IObjectPreserver
    {
        private const string Filename = "auth.csme";

        public void WriteObject(IPreservable obj)
        {
            var manager = (AccountAuthenticationManager)obj;
            var path = FileIo.FormatAppDataPath(Filename);

            // FileMode.Create truncates an existing file, so each write fully replaces the
            // previous save.
            using (var fs = File.Open(path, FileMode.Create))
            {
                var binary = new BinaryFormatter();
                binary.Serialize(fs, manager);
            }
        }

        public void ReadObject(IPreservable obj)
        {
            var manager = (AccountAuthenticationManager)obj;
            var path = FileIo.FormatAppDataPath(Filename);

            if (!File.Exists(path))
            {
                return;
            }

            using (var fs = File.Open(path, FileMode.Open))
            {
                try
                {
                    var binary = new BinaryFormatter();
                    var savedManager = (AccountAuthenticationManager)binary.Deserialize(fs);

                    // The saved manager is copied into the caller's instance instead of replacing
                    // it. If deserialising or copying throws, the exception is caught here and the
                    // instance keeps whatever state it reached.
                    manager.CloneFrom(savedManager);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
