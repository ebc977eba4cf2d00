/*
 * Writes a tab's output posts into numbered slots on a QuaveZa device in one pass. StartLoad runs
 * Load on its own thread, and FirstCommand works as a "not busy" flag: Starting clears it and
 * disables the QuaveZa button, and Finished sets it again and re-enables the button. Load
 * connects, pauses the playlist, sends one slot update for each slot position and slot definition,
 * logs the posts used, writes the data to disk, resumes the playlist and disconnects. The play,
 * cue, pause, clear and stop overrides send nothing; StopPlay only writes a log line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using MivaTro.Enterprise.Infrastructure.Extensions;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Playback.QuaveZa
{
    public class QuaveZaPlaybackController : PlaybackController
    {
        #region Command Constants

        // Commands Lifted from the specification..
        private const string PausePlaylistCommand = @"\PH\1\\";
        private const string ResumePlaylistCommand = @"\PH\0\\";
        /// <summary>
        /// {0} is the slot number and {1} is the text. Backslashes delimit the fields, which is why
        /// StripDelimiters removes them from post text. For example, slot 12 with text "Hi" gives
        /// \AN\12\Hi\\.
        /// </summary>
        private const string UpdateSlotCommand = @"\AN\{0}\{1}\\";
        private const string WriteDataToDiskCommand = @"\AS\\";

        #endregion

        public QuaveZaPlaybackController(ApplicationController applicationController, UserTabPageController userTabPageController, UserTabPage view) : base(applicationController, userTabPageController, view) { }

        public override void PauseRelease()
        {}

        // Starts loading the tab.
        public override void StartLoad()
        {
            // A load that is still running has set FirstCommand to false, so a second request is
            // ignored until Finished runs.
            if (!FirstCommand)
            {
                return;
            }

            LoadThread = ThreadFactory.Create(Load, "QuaveZa Playback Thread");
            LoadThread.Start();
        }

        public override void StartPlay(int index, bool manual = true)
        {}

        public override void CuePlay(int index)
        {}

        public override void StopPlay(bool manual, bool join = false)
        {
            var device = Device.Connection as OutgoingNetworkConnection;
            LogManager.Log("QuaveZaPlaybackController", string.Format("Stopping playback for {0} at {1}:{2}", "QuaveZa", device.Address, device.Port), LogLevel.All);
        }

        public override void StopPlayback()
        {}

        public override void ClearCanvas(bool join)
        {}
        
        // Final method, called after the load and update function is done.
        private void Finished()
        {
            // Runs on both the failed-connection path and the completed path, so the button and
            // the FirstCommand flag are always restored after Load.
            View.ToggleQuaveZaButton(true);
            FirstCommand = true;
        }

        // Removes the protocol delimiter from text that comes from a post.
        private static string StripDelimiters(string value)
        {
            // A null value stays null. Otherwise every backslash is removed, so "a\b" becomes
            // "ab".
            return value == null ? null : value.Replace("\\", String.Empty);
        }

        // Formats the post with the format provided.
        private string FormatPost(string format, UserPost post)
        {
            // A slot position past the end of the posts gets empty text, which blanks that slot.
            if (post == null)
            {
                return String.Empty;
            }

            // Only the user, real name, message and location are stripped of delimiters. A null
            // location becomes empty text.
            return format.ReplaceAllIgnoreCase("<username>", StripDelimiters(post.User))
                         .ReplaceAllIgnoreCase("<realname>", StripDelimiters(post.RealName))
                         .ReplaceAllIgnoreCase("<message>", StripDelimiters(post.Text))
                         .ReplaceAllIgnoreCase("<source>", post.GetSourceName())
                         .ReplaceAllIgnoreCase("<location>", StripDelimiters(post.Location) ?? String.Empty)
                         .ReplaceAllIgnoreCase("<date>", post.CreatedAt.ToShortDateString())
                         .ReplaceAllIgnoreCase("<time>", post.CreatedAt.ToShortTimeString())
                         .ReplaceAllIgnoreCase("<elapsed>", PostFormatter.FormatElapsedTime(post));
        }

        // Writes the posts into the slots of the device.
        private void Load()
        {
            Starting();

            var device = Device.Connection as OutgoingNetworkConnection;
            LogManager.Log("QuaveZaPlaybackController", string.Format("Updating QuaveZa at {0}:{1}", device.Address, device.Port), LogLevel.All);

            Device.Connect();

            // If the connection fails, no commands are sent, but Finished still re-enables the
            // button.
            if (!Device.Connected)
            {
                Finished();
                return;
            }

            // Pause the playlist
            Device.Execute(PausePlaylistCommand);

            // Write arrays to local stack variables..
            var slotsInfo = Tab.QuaveZaOptions.SlotsInfo.ToList();
            // With 3 posts, 5 slots and slot definitions starting at 10 and 20, positions 0 to 4
            // write slots 10 to 14 and 20 to 24. Positions 3 and 4 get empty text, so 10 update
            // commands are sent in total.
            int numSlots = Tab.QuaveZaOptions.NumberOfSlots;
            List<UserPost> posts = ApplicationController.TabController.PostsManager.GetCopyOfOutput(Tab);

            var postsToLog = new List<UserPost>();

            for (int arrayPosition = 0; arrayPosition < numSlots; arrayPosition++)
            {
                UserPost post = posts.Count > arrayPosition ? posts[arrayPosition] : null;

                if (post != null)
                {
                    // Only real posts are logged. Empty slots are not.
                    postsToLog.Add(post);
                }

                foreach (SlotInfo info in slotsInfo)
                {
                    string command = string.Format(UpdateSlotCommand, info.Start + arrayPosition, FormatPost(info.Format, post));

                    Device.Execute(command);
                }
            }

            LogPosts(postsToLog);

            // Write the data to disk
            Device.Execute(WriteDataToDiskCommand);

            // Resume the playlist
            Device.Execute(ResumePlaylistCommand);

            // The connection is opened and closed on each load.
            Device.Disconnect();

            LogManager.Log("QuaveZaPlaybackController", string.Format("Update for QuaveZa at {0}:{1} complete.", device.Address, device.Port), LogLevel.All);
            
            Finished();
        }

        // Things to do when starting the load.
        private void Starting()
        {
            // just a normal load and update..
            View.ToggleQuaveZaButton(false);
            FirstCommand = false;
        }
    }
}
