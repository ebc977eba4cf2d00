/*
 * Base for per-tab playback drivers: subclasses implement load, cue, play, stop, pause and clear
 * against the tab's device, and call these helpers for the shared steps. LoadStart and PlayStart
 * gate each action on a sanity check that the device is connected and a scene is chosen.
 * GetPostsToAir picks the next posts from the tab's output, then deselects and logs them.
 * GetSecondsPerPage sizes page time by the longest post. Work runs on threads held in protected
 * fields, which ConnectionError and the Kill methods abort. StopAndTryPlayNextTab stops this tab
 * and, when configured, hands playback to a named next tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers;
using MivaTro.Enterprise.Logging;
using System.Text;

namespace Renlerix.Enterprise.SocialMedia.Playback
{
    public abstract class PlaybackController
    {
        /// <summary>
        /// Looked up once from the tab in the constructor, so this instance keeps the same device
        /// for its whole life.
        /// </summary>
        public readonly Device Device;
        protected readonly ApplicationController ApplicationController;
        protected readonly UserTab Tab;
        protected readonly UserTabPageController UserTabPageController;
        protected readonly UserTabPage View;
        protected bool FirstCommand;
        protected Thread LoadThread;
        protected Thread PlayThread;
        /// <summary>
        /// -1 means continue after the last aired post. A value of 0 or more makes GetPostsToAir
        /// start at that output index instead.
        /// </summary>
        protected int StartIndex;
        protected Thread StopThread;

        private const string ColumnName = "{0} {1}";

        private const string LogPostFormat =
            "Post #{0}:\r\n\tUsername: {1}\r\n\tReal Name: {2}\r\n\tAired Message: {3}\r\n\tOriginal Message: {4}\r\n\tTime Created: {5}\r\n\tPost Type: {6}\r\n\tPost Id: {7}\r\n\tImage Type: {8}\r\n\tImage: {9}\r\n\tPost Image: {10}\r\n\tPost Video: {11}\r\n\tCharacter Count: {12}\r\n";

        private const string LogPostMessage = "The following {0} post(s) have been selected for {1}:\n";

        protected PlaybackController(ApplicationController applicationController,
            UserTabPageController userTabPageController, UserTabPage view)
        {
            ApplicationController = applicationController;
            UserTabPageController = userTabPageController;
            View = view;
            // Tab must be set before Device, because the device is looked up by tab.
            Tab = UserTabPageController.UserTab;
            Device = ApplicationController.TabController.DeviceManager.Get(Tab);
            FirstCommand = true;
            StartIndex = -1;
        }

        public abstract void ClearCanvas(bool join);

        public abstract void CuePlay(int index);

        public abstract void PauseRelease();

        public abstract void StartLoad();

        public abstract void StartPlay(int index, bool manual = true);

        public abstract void StopPlay(bool manual, bool join = false);

        public abstract void StopPlayback();

        public void KillPlayThread()
        {
            if (PlayThread != null)
            {
                // Thread.Abort raises ThreadAbortException in the target thread. The field is then
                // cleared, so a second call does nothing.
                PlayThread.Abort();
                PlayThread = null;
            }
        }

        protected void ConnectionError()
        {
            LogManager.Log("PlaybackController",
                           string.Format("A connection error has occured for {0}. Reason: {1}", Device.Name,
                                         Resources.ConnectionErrorOccured));
            // The status, dispatch and playback refresh all run before the load and play threads
            // are aborted.
            View.UpdateStatus(Resources.ConnectionErrorOccured, ProgressBarAction.Stop);
            DeviceStatusDispatcher.Instance.Dispatch(Device);
            UserTabPageController.FinishPlayback();
            UserTabPageController.RefreshPlayback(true);
            KillLoadThread();
            KillPlayThread();
        }

        protected string GetColumnName(int index, ColumnInfo columnInfo)
        {
            // Example: for a column named "Username" at index 0, 3 posts per page gives "Username
            // 1", while 1 post per page gives "Username " trimmed to "Username".
            var multipleColumns = Tab.PlaybackOptions.PostsPerPage > 1;
            return string.Format(ColumnName, columnInfo.Name, multipleColumns ? (index + 1).ToString() : string.Empty).Trim();
        }

        protected IList<UserPost> GetPostsToAir(int numPosts)
        {
            var posts = new List<UserPost>();
            List<UserPost> output = ApplicationController.TabController.PostsManager.GetCopyOfOutput(Tab);

            // With empty output nothing is deselected or logged, and an empty list is returned.
            if (output.Count == 0)
                return posts;
            
            int index;
            if (StartIndex < 0)
            {
                List<UserPost> lastToAir = UserTabPageController.LastToAir.ToList();
                // If the last aired post is not in the output, FindIndex returns -1 and index
                // becomes 0, so picking starts over from the top.
                index = lastToAir.Count == 0 ? 0 : output.FindIndex(item => item.Equals(lastToAir.Last())) + 1;
            }
            else
                index = StartIndex;

            // Example: 5 posts in output, last aired at index 3, 3 per page, looping on: start at
            // 4, take post 4, wrap to 0, then take posts 0 and 1. With looping off, only post 4 is
            // taken.
            for (int counter = 0; counter < numPosts; counter++)
            {
                if (index >= output.Count)
                {
                    if (!Tab.PlaybackOptions.LoopPlayback)
                        break;
                    index = 0;
                }

                UserPost post = output[index];
                // Contains keeps a post from repeating when looping wraps within one page. With 2
                // posts and 3 per page, the page holds posts 0 and 1 only.
                if (!posts.Contains(post))
                    posts.Add(post);

                index++;
            }

            UserTabPageController.DeselectPosts(posts);
            LogPosts(posts);
            return posts;
        }

        protected IList<UserPost> GetPostsToAir()
        {
            return GetPostsToAir(Tab.PlaybackOptions.PostsPerPage);
        }

        protected void KillLoadThread()
        {
            if (LoadThread != null)
            {
                LoadThread.Abort();
                LoadThread = null;
            }
        }

        protected void LoadFinish()
        {
            View.UpdateStatus(Resources.SceneLoaded, ProgressBarAction.Stop);
            View.TogglePlayButton(true);
            View.ToggleStopButton(false);
            View.ToggleLoadButton(true);
            View.ToggleLoadVisibility(false);
        }

        protected bool LoadStart()
        {
            if (SanityCheckFail())
                return false;

            LogManager.Log("PlaybackController",
                           string.Format("Loading scene {0} for {1}.", Tab.PlaybackOptions.SceneId, Device.Name));
            UserTabPageController.ResetPlayCounts();
            return true;
        }

        protected void LogPosts(ICollection<UserPost> posts)
        {
            // An empty selection writes no log entry.
            if (posts.Count == 0)
                return;

            MainWindowController mainWindowController = ApplicationController.MainController;

            bool useDefaultImage = Tab.OutputOptions.UseDefaultImage;
            var builder = new StringBuilder(string.Format(LogPostMessage, posts.Count, Device.Name));

            int cnt = 1;
            foreach (UserPost post in posts)
            {
                // With UseDefaultImage set, the logged image type is ApplicationDefault whatever
                // the post's own type is.
                ImageType imageType = useDefaultImage ? ImageType.ApplicationDefault : post.ImageType;
                string image = mainWindowController.GetPlaybackImageLocation(Tab, post);
                string postImage = post.HasPostImageAndLocation
                                       ? mainWindowController.GetPlaybackPostImageLocation( Tab, post )
                                       : "None";
                string postVideo = post.HasVideoAndLocation
                                       ? mainWindowController.GetPlaybackPostVideoLocation( Tab, post )
                                       : "None";
                builder.AppendLine(string.Format(LogPostFormat, cnt++, post.User, post.RealName, post.Text, post.OriginalText,
                                                 post.CreatedAt, post.PostType, post.Id, imageType, image, postImage, postVideo, post.CharacterCount));
            }
            LogManager.Log("PlaybackController", builder.ToString());
        }

        protected bool PlayStart()
        {
            // Unlike LoadStart, a passed check here does not reset play counts.
            bool ready = !SanityCheckFail();
            if (ready)
                LogManager.Log("PlaybackController",
                               string.Format("Playing scene {0} for {1}.", Tab.PlaybackOptions.SceneId, Device.Name));
            return ready;
        }

        protected int GetSecondsPerPage(IList<UserPost> posts)
        {
            int seconds = Tab.PlaybackOptions.SecondsPerPage;
            if (posts.Count > 0)
            {
                // An empty page uses SecondsPerPage. Otherwise the longest CharacterCount is
                // passed on, e.g. posts of 80 and 140 characters give
                // PlaybackOptions.GetSecondsPerPage(140).
                int max = posts.Max(i => i.CharacterCount);
                seconds = Tab.PlaybackOptions.GetSecondsPerPage(max);
            }
            return seconds;
        }

        protected bool StopAndTryPlayNextTab()
        {
            // The join flag is true when either next-tab playback or auto-move of played posts is
            // on.
            StopPlay(false, Tab.PlaybackOptions.StartPlaybackForOtherTab || Tab.PlaybackOptions.AutoMovePlayed);
            if (!Tab.PlaybackOptions.StartPlaybackForOtherTab)
            {
                return false;
            }

            // With ForceStop, the calling thread blocks for about 3 seconds: 2 s before the canvas
            // is cleared with join, and 1 s after it, before the next tab starts.
            if (Tab.PlaybackOptions.ForceStop)
            {
                Thread.Sleep(2000);
                ClearCanvas(true);
                Thread.Sleep(1000);
            }
            PlayNextTab();
            return true;
        }

        private void JoinLoadThread()
        {
            // Blocks until this controller's load thread ends, so LoadThread must be set.
            LoadThread.Join();
        }

        /// <summary>
        /// The next tab is found by name and selected in the UI before its output is checked. If
        /// the tab is missing, has no output, or has no controller after loading, this controller's
        /// StopPlayback runs instead.
        /// </summary>
        private void PlayNextTab()
        {
            UserTab tab = ApplicationController.UserTabManager.FindTab(Tab.PlaybackOptions.NextTabName);
            if (tab == null)
            {
                StopPlayback();
                return;
            }
            UserTabPage page = ApplicationController.UserTabManager.GetPage(tab);
            ApplicationController.MainController.SelectTab(page);
            if (ApplicationController.TabController.PostsManager.GetCopyOfOutput(tab).Count == 0)
            {
                StopPlayback();
                return;
            }

            if (page.Controller.PlaybackController == null)
            {
                // Loading creates the controller, and the wait on its load thread makes StartPlay
                // run only after that load has ended.
                page.Controller.LoadPlayback();

                if (page.Controller.PlaybackController == null)
                {
                    StopPlayback();
                    return;
                }

                page.Controller.PlaybackController.JoinLoadThread();
            }

            // Starts the next tab as a non-manual play with index -1.
            page.Controller.PlaybackController.StartPlay(-1, false);
        }

        protected void RemoveAfterAir(IList<UserPost> posts)
        {
            UserTabPageController.RemoveAfterAir(posts);
        }

        protected void TryFilterOutAutoMovePlayed(IList<UserPost> posts)
        {
            if (!Tab.PlaybackOptions.AutoMovePlayed)
                return;

            // ToList takes a snapshot of the matches, so removing from posts does not disturb the
            // enumeration. Example: with AutoMovePlayedCount 2, posts played 2 or more times are
            // dropped.
            foreach (UserPost post in posts.Where(post => post.PlayCount >= Tab.PlaybackOptions.AutoMovePlayedCount).ToList())
            {
                posts.Remove(post);
            }
        }

        /// <summary>
        /// Returns true on failure. A disconnected device also refreshes device status and
        /// playback, while a missing scene only updates the status bar. The device is checked
        /// first, so when both problems exist only the disconnect is reported.
        /// </summary>
        private bool SanityCheckFail()
        {
            if (!Device.Connected)
            {
                LogManager.Log("PlaybackController", string.Format("Sanity check failed for {0}. Reason: {1}", Device.Name,
                                                             Resources.PleaseConnectToDevice));
                View.UpdateStatus(Resources.PleaseConnectToDevice, ProgressBarAction.Stop);
                UserTabPageController.UpdateDeviceStatus(false);
                UserTabPageController.RefreshPlayback(true);
                return true;
            }

            if (string.IsNullOrEmpty(Tab.PlaybackOptions.SceneId))
            {
                LogManager.Log("PlaybackController", string.Format("Sanity check failed for {0}. Reason: {1}", Device.Name,
                                                             Resources.PleaseSelectScene));
                View.UpdateStatus(Resources.PleaseSelectScene, ProgressBarAction.Stop);
                return true;
            }
            return false;
        }
    }
}
