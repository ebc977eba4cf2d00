/*
 * Downloads, reuses, moves and deletes the video files attached to posts in the output
 * directories. A download is reused if a file with its computed name already exists, and it is
 * skipped in offline mode; a failure yields an empty location. Deleting and moving check the other
 * tabs' outputs first, so a shared file is kept or copied. Cleaning scans the repository, global
 * and tab output directories for .avi files that pass no keep check.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io {
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using Renlerix.Enterprise.SocialMedia.Common.Factories;
    using Objects;
    using MivaTro.Enterprise.Logging;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;

    public class VideoIo : BaseIo {
        /// <summary>
        /// Both keep checks compare the file under test against this name in the relevant
        /// directory.
        /// </summary>
        public const string BlankVideoName = "blankvideo1234567890chyronshout.mp4";

        /// <summary>
        /// Downloaded videos get this extension, and it is the only extension the cleaner deletes.
        /// </summary>
        const string AviExtension = ".avi";

        public VideoIo(ApplicationController applicationController) : base(applicationController) { }

        public void SaveOutputVideos(IEnumerable<UserPost> posts, string directory) {
            foreach (UserPost post in posts.Where(p => p.HasVideo)) {
                // A skipped or failed download stores an empty string, not null.
                post.PostVideo.Location = SaveVideoFromUrl(post.PostVideo.Url, directory);
            }
        }

        public void SaveOutputVideosAndWriteAllPostsAsync(IEnumerable<UserPost> output, UserTab userTab) {
            // Runs on a thread-pool thread and, unlike SaveOutputVideos, doesn't filter posts by
            // HasVideo. After the downloads, the tab's page rewrites all posts so the output
            // carries the new locations. If the tab has no page, nothing is rewritten.
            ThreadPool.QueueUserWorkItem(x => {
                foreach (UserPost post in output)
                {
                    post.PostVideo.Location = SaveVideoFromUrl(post.PostVideo.Url, userTab.OutputOptions.OutputImageLocation);
                }
                var page = applicationController.UserTabManager.GetPage(userTab);
                if (page != null)
                {
                    page.Controller.WriteAllPosts();
                }
                        
            });
            
        }

        string SaveVideoFromUrl(string url, string tabOutputImageLocation) {           
            if (String.IsNullOrEmpty(url)) {
                return String.Empty;
            }

	        // The global playback directory stands in when the tab has no directory, but only for
	        // building the media name. The path below still uses the tab's location.
	        string outputLocation = 
                String.IsNullOrEmpty(tabOutputImageLocation) ?
                    applicationController.MainController.GlobalOptions.Playback.OutputImageLocation :
                    tabOutputImageLocation;

	        var mediaName = GetMediaName(url, outputLocation, AviExtension);
	        var mediaLocation = GetOutputLocation(tabOutputImageLocation, mediaName);
	        // An existing file counts as already downloaded and is returned without network
	        // access.
	        if (File.Exists(mediaLocation)) {
                return mediaLocation;
            }
        
            if (applicationController.OfflineMode) {
                return String.Empty;
            }

            // Set only once the local file is open, so the catch deletes only a file this call
            // created. A null response stream returns before any file exists.
            bool fileCreated = false;
            try {
                using (WebResponse webResponse = ((HttpWebRequest)WebRequestFactory.Create(url, 60000)).GetResponse()) {
                    using (Stream remote = webResponse.GetResponseStream()) {
                        if (remote == null) {
                            return String.Empty;
                        }
                        using (var local = new FileStream(mediaLocation, FileMode.Create, FileAccess.Write, FileShare.None)) {
                            fileCreated = true;
                            var buffer = new byte[4096];
                            int receivedBytes;
                            // Copies in 4 KB chunks. A failure partway through returns an empty
                            // string and removes the partial file.
                            while ((receivedBytes = remote.Read(buffer, 0, buffer.Length)) > 0) {
                                local.Write(buffer, 0, receivedBytes);
                            }
                        }
                    }
                }
                return mediaLocation;
            } catch (Exception) {
                if (fileCreated) {
                    try {
                        File.Delete(mediaLocation);
                    } catch (Exception) { }
                }
                return String.Empty;
            }
        }

        public void DeleteOutputVideos(UserTab tab, IEnumerable<UserPost> output) {
            // Lists the distinct video locations in every other tab's output; those files stay on
            // disk. Matching uses exact, case-sensitive string comparison.
            var locations = applicationController.UserTabManager.Tabs.Where(i => i != tab).
                SelectMany(t => applicationController.TabController.PostsManager.GetCopyOfOutput(t)).Where(p => p.HasVideoLocation).
                Select(p => p.PostVideo.Location).Distinct().ToList();
            foreach (UserPost post in output) {
                if (post.HasVideoLocation) {
                    var toDelete = post.PostVideo.Location;
                    try {
                        // A shared file is left on disk, but this post's location is still
                        // cleared. If the delete throws, the location is kept and the failure is
                        // logged.
                        if (!locations.Contains(toDelete)) {
                            File.Delete(toDelete);
                        }
                        post.PostVideo.Location = null;
                    } catch(Exception e) {
                        LogManager.Log("Failed to delete video file " + toDelete, e);
                    }
                }
            }
        }

        public void DeleteOutputVideoAsync(UserTab userTab, UserPost post) {
            // The keep check runs now. The deletion, and the clearing of Location read at that
            // time, happen later on a thread-pool thread.
            if (post.HasVideoAndLocation && !ShouldKeepOutputVideo(userTab, post.PostVideo.Location)) {
                ThreadPool.QueueUserWorkItem(x => {
                    FileIo.DeleteFile(post.PostVideo.Location);
                    post.PostVideo.Location = null;
                });
            }
        }

        bool ShouldKeepOutputVideo(UserTab userTab, String filename) {
            // A file is kept if it matches the blank video in the tab's output directory, or if
            // any output post in any tab refers to it (ignoring case). A post still listed in the
            // output therefore protects its own file.
            return (ShouldKeep(GetOutputLocation(userTab.OutputOptions.OutputImageLocation, BlankVideoName), filename) ||
                    applicationController.TabController.PostsManager.GetAllOutputPosts().Any(post => 
                        filename.EqualsIgnoreCase(post.PostVideo.Location)));
        }

        bool ShouldKeepVideo(string path, String filename, bool onlyIfUsed) {
            // Blank-video names in the given directory and in the original location are checked
            // first. Use by a post protects a file only when onlyIfUsed is true.
            return (ShouldKeep(GetOutputLocation (path,  BlankVideoName), filename) ||
                    ShouldKeep(GetOriginalImageLocation(BlankVideoName), filename) ||
                    (onlyIfUsed && applicationController.TabController.PostsManager.GetAllPosts().Any(post => 
                        filename.EqualsIgnoreCase(post.PostVideo.Location))));
        }

        public void CleanVideoFiles(bool onlyIfUsed) {
            var master = applicationController.MainController.GlobalOptions.Playback.OutputImageLocation;
            // Cleans the repository, then the global output directory, then each tab's directory.
            // Tabs whose path exactly equals the global one are skipped so that directory isn't
            // scanned twice.
            CleanVideoFiles(applicationController.MainController.GlobalOptions.Playback.ImageRepositoryLocation, onlyIfUsed);
            CleanVideoFiles(master, onlyIfUsed);
            foreach (var tab in applicationController.UserTabManager.Tabs) {
                var path = tab.OutputOptions.OutputImageLocation;
                if (path.Equals(master)) {
                    continue;
                }
                CleanVideoFiles(path, onlyIfUsed);
            }
        }

        void CleanVideoFiles(string path, bool onlyIfUsed) {
            if (!Directory.Exists(path)) return;
            // Only files directly in the directory are scanned, not subdirectories.
            foreach (string file in Directory.GetFiles(path)) {
                TryCleanVideo(path, file, onlyIfUsed);
            }
        }

        void TryCleanVideo(string path, string file, bool onlyIfUsed) {
            try {
                if (!Path.GetExtension(file).EqualsIgnoreCase(AviExtension)) {
                    return;
                }
                // Files that IsTooYoung reports are left alone, as are files that pass a keep
                // check.
                if  (IsTooYoung(file) || ShouldKeepVideo(path, file, onlyIfUsed)) {
                    return;
                }
                FileIo.DeleteFile(file);
            } catch (Exception x) {
                LogManager.Log("ImageIo", string.Format("Failed to clean image file {0}.", file), x, LogLevel.Debug);
            }
        }

        public void MoveVideos(UserTab tab, string origDirLocation, string newDirLocation) {
            var output = applicationController.TabController.PostsManager.GetCopyOfOutput(tab);
            var locations = applicationController.UserTabManager.Tabs.Where(i => i != tab).
                    SelectMany(t => applicationController.TabController.PostsManager.GetCopyOfOutput(t)).Where(p => p.HasVideoLocation).
                    Select(p => p.PostVideo.Location).Distinct().ToList();
            foreach (UserPost post in output) {
                if (!post.HasVideoLocation) {
                    continue;
                }
                try {
                    string origPath = post.PostVideo.Location;
                    string file = Path.GetFileName(origPath);
                    string newPath = Path.Combine(newDirLocation, file);
                    // A file used by another tab is copied, overwriting any file at the target, so
                    // that tab's path stays valid. Otherwise the file is moved, which throws if
                    // the target already exists. On failure the post keeps its old location and
                    // the error is logged.
                    if (locations.Contains(origPath)) {
                        File.Copy(origPath, newPath, true);
                    } else {
                        File.Move(origPath, newPath);
                    }
                    post.PostVideo.Location = newPath;
                } catch (Exception e) {
                    LogManager.Log("Failed to move video file " + post.PostVideo.Location, e);
                }
            }
        }

    }
}
