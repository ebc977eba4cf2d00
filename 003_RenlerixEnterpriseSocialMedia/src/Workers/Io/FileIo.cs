/*
 * Builds file paths under the application-data and documents folders, and creates and deletes
 * files and folders while logging failures instead of throwing them. Every save or load of a
 * preservable object goes to the preserver registered for its exact runtime type. The constructor
 * builds the output writer manager, fills the preserver table and then makes sure both base
 * folders exist, all before any instance method can run. Tab files share one naming scheme through
 * FormatTabFilePath, which DeleteFilesFor, FindTab and the tab and input-post preservers all rely
 * on. Static helpers check directory access and move a folder's files while reporting progress.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;

    using MivaTro.Enterprise.Infrastructure.Objects;
    using MivaTro.Enterprise.Infrastructure.Xml;
    using Renlerix.Enterprise.SocialMedia.Licensing;
    using Renlerix.Enterprise.SocialMedia.Managers.Global;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
    using MivaTro.Enterprise.Logging;

    public class FileIo
    {
        public const string BlacklistFilename = "blacklist";

        public const string ControlFilename = "control";

        /// <summary>
        /// Tab file names are username, a space, then filename and extension. For username news,
        /// filename posts and extension .xml this gives "news posts.xml".
        /// </summary>
        public const string FileFormat = "{0} {1}{2}";

        public const string InputPostsFilename = "posts";

        public const string OutputFilename = "output";

        public const string OutputPostsFilename = "outposts";

        public const string PlaybackPostsFilename = "playbackposts";

        public const string TabDetailsFilename = "tab-details";

        public const string TxtExtension = ".txt";

        public const string XmlExtension = ".xml";

        /// <summary>
        /// Starts with a separator because it is appended to a special folder by string
        /// concatenation, not Path.Combine. The backslashes are swapped for the platform separator
        /// so the same constant forms valid paths on other platforms too.
        /// </summary>
        private static readonly string AppFolderLocation = @"\Renlerix\Shout".Replace('\\', Path.DirectorySeparatorChar);

        private const string DevicesFilename = "devices.xml";
        
        private readonly ApplicationController applicationController;

        /// <summary>
        /// Keyed by exact runtime type. ReadObject and WriteObject look up obj.GetType(), so an
        /// instance of a subclass of a registered type finds no preserver.
        /// </summary>
        private readonly SynchronizedDictionary<Type, IObjectPreserver> preservers;

        /// <summary>
        /// Receives the posts that WritePostsToOutput lets through the license check.
        /// </summary>
        private readonly OutputWriterManager writerManager;

        /// <summary>
        ///     Initializes a new instance of the <see cref="FileIo" />class.
        /// </summary>
        /// <param name="applicationController">
        ///     The application controller.
        /// </param>
        public FileIo(ApplicationController applicationController)
        {
            this.applicationController = applicationController;

            this.writerManager = new OutputWriterManager(this.applicationController);

            this.preservers = new SynchronizedDictionary<Type, IObjectPreserver>();

            this.RegisterPreservers();

            // Creating the base folders here lets the app-data preservers write there later. A
            // failure is only logged, so the folders may still be missing afterwards.
            this.CreateUserFolders();
        }

        /// <summary>
        /// Computed again on each access from the current app-data path.
        /// </summary>
        public static string DevicesFileLocation => FormatAppDataPath(DevicesFilename);

        /// <summary>
        ///     Deletes a directory safely.
        /// </summary>
        /// <param name="directory">
        ///     The directory to delete.
        /// </param>
        /// <param name="deleteFiles">
        ///     True to delete the files that live under the directory.
        /// </param>
        public static void DeleteDir(string directory, bool deleteFiles)
        {
            try
            {
                // With deleteFiles false, the call fails on a non-empty directory. That failure,
                // like any other, is logged and caught, so callers never see an exception.
                Directory.Delete(directory, deleteFiles);
            }
            catch (Exception e)
            {
                LogManager.Log("FileIo", $"Failed to delete directory {directory}", e);
            }
        }

        /// <summary>
        ///     Deletes a file safely.
        /// </summary>
        /// <param name="file">
        ///     The file to delete.
        /// </param>
        public static void DeleteFile(string file)
        {
            try
            {
                // File.Delete does nothing when the file is missing. Other failures, such as a
                // locked file, are logged instead of thrown.
                File.Delete(file);
            }
            catch (Exception e)
            {
                LogManager.Log("FileIo", $"Failed to delete file {file}", e);
            }
        }

        /// <summary>
        ///     Formats an app data path.
        /// </summary>
        /// <param name="file">
        ///     The file to format.
        /// </param>
        /// <returns>
        ///     The formatted app data path.
        /// </returns>
        public static string FormatAppDataPath(string file)
        {
            return Path.Combine(GetAppDataPath(), file);
        }

        /// <summary>
        ///     Formats a tab file path.
        /// </summary>
        /// <param name="dir">
        ///     The directory the file lives in.
        /// </param>
        /// <param name="username">
        ///     The username of the tab.
        /// </param>
        /// <param name="filename">
        ///     The file to format.
        /// </param>
        /// <param name="extension">
        ///     The extension to save the file as.
        /// </param>
        /// <returns>
        ///     The formatted path.
        /// </returns>
        public static string FormatTabFilePath(string dir, string username, string filename, string extension)
        {
            return Path.Combine(dir, string.Format(FileFormat, username, filename, extension));
        }

        /// <summary>
        ///     Gets the app data location for the application.
        /// </summary>
        /// <returns>
        ///     The app data location.
        /// </returns>
        public static string GetAppDataPath()
        {
            // Plain concatenation relies on AppFolderLocation's leading separator to join the two
            // folder names.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + AppFolderLocation;
        }

        /// <summary>
        ///     Gets the My Documents location for the application.
        /// </summary>
        /// <returns>
        ///     The My Documents location.
        /// </returns>
        public static string GetMyDocumentsPath()
        {
            // SpecialFolder.Personal maps to the user's documents folder, and the same application
            // subfolder is appended.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + AppFolderLocation;
        }

        /// <summary>
        ///     Attempts to access a path.
        /// </summary>
        /// <param name="path">
        ///     The path to check.
        /// </param>
        /// <param name="outputImage">
        ///     Flag handed on to the callback with the outcome.
        /// </param>
        /// <param name="callback">
        ///     Asynchornous outcome of request.
        /// </param>
        /// <returns>
        ///     True if the path can be accessed.
        /// </returns>
        public static bool TryAccessing(string path, bool outputImage, Action<string, bool, bool> callback = null)
        {
            // Without a callback, the check runs synchronously and its result is returned.
            if (callback is null)
            {
                return TryAccessInner(path);
            }

            // With a callback, the check runs on a thread-pool thread. The callback receives the
            // path, the outcome and the outputImage flag unchanged. The caller gets false at once,
            // so in this case the return value says nothing about access.
            ThreadPool.QueueUserWorkItem(x =>
            {
                var accessed = TryAccessInner(path);
                callback(path, accessed, outputImage);
            });

            return false;
        }

        /// <summary>
        ///     Tries to create a path.
        /// </summary>
        /// <param name="path">
        ///     The path to create.
        /// </param>
        public static void TryCreatePath(string path)
        {
            try
            {
                // Directory.CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception e)
            {
                LogManager.Log("FileIo", $"Failed to create path {path}", e);
            }
        }

        /// <summary>
        ///     Deletes a tab's working directory.
        /// </summary>
        /// <param name="tab">
        ///     The tab whose working directory should be deleted.
        /// </param>
        public void DeleteFilesFor(UserTab tab)
        {
            var workingDirectory = tab.GeneralOptions.WorkingDirectory;
            var username = tab.GeneralOptions.Username;
            // The output file's extension follows the tab's output type: .txt for Text and .xml
            // for anything else. This keeps it matching the output file name that the type
            // implies.
            var outputExtension = tab.OutputOptions.OutputType == Objects.Playback.DataOutputType.Text ? FileIo.TxtExtension : FileIo.XmlExtension;

            // Build a list of all files that make up a tab.
            var filesToDelete = new[]
                                {
                                    FormatTabFilePath(workingDirectory, username, InputPostsFilename, XmlExtension),
                                    FormatTabFilePath(workingDirectory, username, OutputPostsFilename, XmlExtension),
                                    FormatTabFilePath(workingDirectory, username, ControlFilename, XmlExtension),
                                    FormatTabFilePath(workingDirectory, username, TabDetailsFilename, XmlExtension),
                                    FormatTabFilePath(workingDirectory, username, OutputFilename, outputExtension)
                                };

            // Sequentially delete each file and then delete the directory.
            foreach (var file in filesToDelete)
            {
                DeleteFile(file);
            }

            // The delete is not recursive, so the folder is removed only when the five files above
            // were its sole contents. Otherwise the failure is logged, and the folder and its
            // remaining files stay.
            DeleteDir(workingDirectory, false);
        }

        /// <summary>
        ///     Attempts to find a tab by its file name.
        /// </summary>
        /// <param name="fileName">
        ///     Guid of the tab to find, including the file name.
        /// </param>
        /// <returns>
        ///     The tab, if it exists.
        /// </returns>
        public UserTab FindTab(string fileName)
        {
            try
            {
                // fileName is a full path to a tab file. Unlike the other overload, no working
                // directory is taken from it.
                if (File.Exists(fileName))
                {
                    var tab = new UserTab();
                    tab.ReadObject(fileName);

                    // A file that loads without a username is treated as not being a tab.
                    if (string.IsNullOrEmpty(tab.GeneralOptions.Username))
                    {
                        return null;
                    }

                    var outputDir = applicationController.MainController.GlobalOptions.Playback.OutputImageLocation;
                    // Applies the same normalising that TabObjectPreserver runs after a read, with
                    // the global playback options supplying the image defaults.
                    TabObjectPreserver.UpdateTab(tab, outputDir, applicationController.MainController.GlobalOptions.Playback);

                    return tab;
                }
                else
                {
                    LogManager.Log("FileIo", $"Failed to find tab at {fileName}. The file does not exist.");
                }
            }
            catch (Exception e)
            {
                LogManager.Log("FileIo", $"Failed to find tab at {fileName}.", e);
            }

            return null;
        }

        /// <summary>
        ///     Attempts to find a tab by its file name.
        /// </summary>
        /// <param name="username">
        ///     Username of the tab.
        /// </param>
        /// <param name="workingDirectory">
        ///     Working directory of the tab.
        /// </param>
        /// <returns>
        ///     The tab, if it exists.
        /// </returns>
        public UserTab FindTab(string username, string workingDirectory)
        {
            try
            {
                // Only the tab-details file is checked here. The tab then loads through the
                // registered TabObjectPreserver, which needs Username and WorkingDirectory set
                // first to build this same path.
                var tabPath = FormatTabFilePath(workingDirectory, username, TabDetailsFilename, XmlExtension);

                if (File.Exists(tabPath))
                {
                    var tab = new UserTab { GeneralOptions = { Username = username, WorkingDirectory = workingDirectory } };

                    // Because the file exists, the preserver reads it instead of writing defaults.
                    this.ReadObject(tab);

                    return tab;
                }
                else
                {
                    LogManager.Log("FileIo", $"Failed to find tab at {tabPath}. The file does not exist. Is this tab new?");
                }
            }
            catch (Exception e)
            {
                LogManager.Log("FileIo", $"Failed to find tab '{username}' located at {workingDirectory}.", e);
            }

            return null;
        }

        /// <summary>
        ///     Gets the default working directory for a user.
        /// </summary>
        /// <param name="username">
        ///      The username of the user.
        /// </param>
        /// <param name="create">
        ///     True to create the directory if it doesn't exist.
        /// </param>
        /// <returns>
        ///      The default working directory.
        /// </returns>
        public string GetDefaultWorkingDirectory(string username, bool create)
        {
            // Always default to the user's "Documents\Renlerix\Shout" folder (Documents should have replaced My Documents in Vista).
            var directory = Path.Combine(GetMyDocumentsPath(), username);

            // Example: username news gives the documents folder plus Renlerix, Shout and news.
            // With create false, the path is returned whether or not it exists.
            if (!Directory.Exists(directory) & create)
            {
                Directory.CreateDirectory(directory);
            }

            return directory;
        }

        /// <summary>
        ///     Reads an object.
        /// </summary>
        /// <param name="obj">
        ///     The object to read.
        /// </param>
        public void ReadObject(IPreservable obj)
        {
            IObjectPreserver preserver;

            // Objects with no registered preserver are skipped without any error.
            if (!this.preservers.TryGetValue(obj.GetType(), out preserver))
            {
                return;
            }

            preserver.ReadObject(obj);
        }

        /// <summary>
        ///     Writes an object.
        /// </summary>
        /// <param name="obj">
        ///     The object to write.
        /// </param>
        public void WriteObject(IPreservable obj)
        {
            IObjectPreserver preserver;

            if (!this.preservers.TryGetValue(obj.GetType(), out preserver))
            {
                return;
            }

            // Exceptions from the preserver stop here, and the caller returns normally.
            try
            {
                preserver.WriteObject(obj);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     Writes posts to the output of a tab.
        /// </summary>
        /// <param name="posts">
        ///     The posts to write.
        /// </param>
        /// <param name="tab">
        ///     The tab to write the posts to.
        /// </param>
        public void WritePostsToOutput(IEnumerable<UserPost> posts, UserTab tab)
        {
            // Without a full license the posts are dropped and nothing is written.
            if (!LicenseManager.Instance.IsFullLicense)
            {
                return;
            }

            this.writerManager.Write(posts, tab);
        }

        /// <summary>
        /// Returns true when the folder's access control list can be read, when the folder does not
        /// exist, or when the platform has no access control lists. Any other exception, such as
        /// unauthorized access, gives false.
        /// </summary>
        public static bool TryAccessInner(string path)
        {
            try
            {
                Directory.GetAccessControl(path);
                return true;
            }
            catch (DirectoryNotFoundException)
            {
                // Directory does not exist but it's accessible by the user
                return true;
            }
            catch (PlatformNotSupportedException)
            {
                // Mono has no access control lists: the folder counts as accessible, as a missing one does.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     Attempts to create user folders.
        /// </summary>
        private void CreateUserFolders()
        {
            // TryCreatePath logs its own failures, so construction continues even when a folder
            // cannot be created.
            TryCreatePath(GetAppDataPath());
            TryCreatePath(GetMyDocumentsPath());
        }

        /// <summary>
        ///     Registers all object preservers.
        /// </summary>
        private void RegisterPreservers()
        {
            // The UserTab and OutputPostsPreservable preservers take the application controller,
            // and the rest are built without arguments. Each type maps to exactly one preserver.
            this.preservers.Add(typeof(UserTab), new TabObjectPreserver(applicationController));
            this.preservers.Add(typeof(WindowInformationPreservable), new WindowInformationObjectPreserver());
            this.preservers.Add(typeof(ApplicationInformationPreservable), new ApplicationInformationObjectPreserver());
            this.preservers.Add(typeof(InputPostsPreservable), new InputPostsObjectPreserver());
            this.preservers.Add(typeof(OutputPostsPreservable), new OutputPostsObjectPreserver(this.applicationController));
            this.preservers.Add(typeof(AccountAuthenticationManager), new AccountAuthenticationObjectPreserver());
            this.preservers.Add(typeof(ControlPreservable), new ControlObjectPreserver());
            this.preservers.Add(typeof(BlacklistPreservable), new BlacklistPreserver());
            this.preservers.Add(typeof(PlaybackPostsPreservable), new PlaybackPostsObjectPreserver());
        }

        /// <summary>
        ///     Moves the files of a directory into another directory, skipping files that already exist there.
        /// </summary>
        /// <param name="source">
        ///     The directory to move the files from.
        /// </param>
        /// <param name="destination">
        ///     The directory to move the files to.
        /// </param>
        /// <param name="listener">
        ///     The listener that receives the progress.
        /// </param>
        public static void MoveDelete(string source, string destination, IProgressListener listener)
        {
            try
            {
                // The destination is created first. If that step or listing the source fails, the
                // outer catch logs it and reports Finish(false).
                if (!Directory.Exists(destination))
                {
                    Directory.CreateDirectory(destination);
                }

                var files = Directory.GetFiles(source).ToList();
                var count = files.Count;

                for (var index = 0; index < count; index++)
                {
                    var file = files[index];

                    try
                    {
                        // Files are matched by name only. When a file of the same name already
                        // exists at the target, the source file stays where it is.
                        var target = Path.Combine(destination, Path.GetFileName(file));

                        if (!File.Exists(target))
                        {
                            File.Move(file, target);
                        }
                    }
                    catch (Exception e)
                    {
                        // A single failed move is logged, and the loop carries on with the
                        // remaining files.
                        LogManager.Log("Failed to move image to new repostiory, file: " + file, e, LogLevel.Info);
                    }

                    // Progress uses the zero-based index. For 4 files the listener sees (0,4)
                    // through (3,4), never (4,4), and Finish follows.
                    listener.Update(index, count);
                }

                // Finish(true) is reported even when some files were skipped or failed to move.
                listener.Finish(true);
            }
            catch (Exception e)
            {
                LogManager.Log("Failed to move image repostiory to " + destination, e, LogLevel.Error);
                listener.Finish(false);
            }
        }
    }
}
