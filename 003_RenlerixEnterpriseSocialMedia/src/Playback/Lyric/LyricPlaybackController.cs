using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Commands;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers;
using MivaTro.Enterprise.Logging;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace Renlerix.Enterprise.SocialMedia.Playback.Lyric
{
    /// <summary>
    /// Plays a tab's posts on a device derived from LyricDevice, either a page at a time or as a
    /// crawl, each step on its own thread.
    /// </summary>
    public class LyricPlaybackController : PlaybackController
    {
        /// <summary>
        /// Event number reserved from LyricCrawlEventManager for crawl playback; -1 means none is
        /// held, and it is returned when the playback stops.
        /// </summary>
        private int eventNumber;

        // Indicates that the last set of posts should be aired.
        private bool lastSetOfPosts;

        // A flag used by the WaitForNextPage method to determine if it should return or not.
        private bool returnInsteadOfContinue;

        // Indicates if we are stopping or not.
        private bool stopping;

        public LyricPlaybackController(ApplicationController applicationController, UserTabPageController userTabPageController, UserTabPage view)
            : base(applicationController, userTabPageController, view)
        {}

        /// <summary>
        /// Crawl specific
        /// Gets or sets if the application has received the generic message response back and can continue crawling.
        /// </summary>
        private bool ContinueCrawl { get; set; }

        // Finds out what framebuffer we should be using
        private FrameBufferType FrameBuffer
        {
            get
            {
                var device = Device as LyricDevice;
                // The tab's chosen framebuffer only matters when the device offers more than one;
                // otherwise HD is used.
                if (device != null && device.AvailableFrameBuffers > 1)
                {
                    return Tab.PlaybackOptions.FrameBuffer;
                }

                // We also default to this value if the we failed to cast Device to LyricDevice above.
                return FrameBufferType.Fb1;
            }
        }

        // Clears the canvas off the screen.
        public override void ClearCanvas(bool join)
        {
            LogManager.Log("LyricPlaybackController", string.Format("Clearing canvas on {0}.", Device.Name), LogLevel.All);

            // Clearing runs on a worker thread so the UI thread is not blocked by device round
            // trips; join waits for it to finish.
            Thread thread = ThreadFactory.Create(ClearCanvasWork, "Lyric Playback Clear Canvas Thread");
            thread.Start();

            if (join)
            {
                thread.Join();
            }
        }

        // Cue event
        public override void CuePlay(int index)
        {
            LogManager.Log("LyricPlaybackController", string.Format("Cueing next set of posts for scene {0} on {1}.", Tab.PlaybackOptions.SceneId, Device.Name), LogLevel.All);

            // An index of -1 makes CueWork take the next cue index from the tab instead.
            StartIndex = index;

            Thread thread = ThreadFactory.Create(CueWork, "Lyric Playback Cue Thread");
            thread.Start();
        }

        // Releases the pause on the scene.
        public override void PauseRelease()
        {
            Thread thread = ThreadFactory.Create(PauseReleaseWork, "Lyric Pause Release Thread");
            thread.Start();
        }

        // Starts the thread which loads the scene.
        public override void StartLoad()
        {
            LoadThread = ThreadFactory.Create(LoadWork, "Lyric Playback Load Thread");
            LoadThread.Start();
        }

        // Starts the playback.
        public override void StartPlay(int index, bool manual = true)
        {
            PlayThread = ThreadFactory.Create(PlayWork, "Lyric Playback Play Thread");
            // FirstCommand makes the first pass load the scene and omits the post spacer before
            // the first crawl post.
            FirstCommand = true;
            StartIndex = index;
            PlayThread.Start();
        }

        // Stops the playback.
        public override void StopPlay(bool manual, bool join = false)
        {
            // A stop already in progress is not started twice; the flag is set in StopWork and
            // cleared at its end.
            if (stopping)
            {
                return;
            }

            LogManager.Log("LyricPlaybackController", string.Format("Stopping playback scene {0} on {1}.", Tab.PlaybackOptions.SceneId, Device.Name), LogLevel.All);

            StopThread = ThreadFactory.Create(StopWork, "Lyric Playback Stop thread");
            StopThread.Start(manual);

            if (join)
            {
                StopThread.Join();
            }
        }

        // Stops the playback.
        public override void StopPlayback()
        {
            TrySelectFrameBufferAndExecuteCommand(StopMessageCommand.Format(Tab.PlaybackOptions.SceneId));
        }

        // Adds a device response received event handler and reserves an event number.
        private void AddCrawlSubscription()
        {
            Device.ResponseReceived += DeviceResponseReceived;
            // The handler is attached before the event number is reserved, so a response carrying
            // it cannot be missed once crawling starts.
            eventNumber = LyricCrawlEventManager.GetAvailableEvent();
        }

        // This function actually does the work of clearing the canvas.
        private void ClearCanvasWork()
        {
            TrySelectFrameBufferAndExecuteCommand(ClearCanvasCommand.Format());
            UserTabPageController.CurrentlyCued.Clear();
            UserTabPageController.RefreshPlayback(true);
        }

        // Continues the playback is certain conditions are met.
        private bool Continue(System.Collections.Generic.IList<UserPost> posts)
        {
            // Clears any explicit start index so later fetches continue from the normal position.
            StartIndex = -1;

            // Posts that were on air and are not in the new set are moved out of LastToAir, unless
            // page preview keeps them cued for a take.
            if (Tab.OutputOptions.SceneType == SceneType.Crawl || Tab.PlaybackOptions.PreviewBeforeTake == false)
            {
                // Move the posts from last to air to precued, but only if the new posts aren't found in this list.
                // Precued refers to any posts which need to be aired, but haven't been aired yet.
                RemoveAfterAir(UserTabPageController.LastToAir.Where(item => posts.Contains(item) == false).ToList());
            }

            if (Tab.PlaybackOptions.PreviewBeforeTake == false)
            {
                TryFilterOutAutoMovePlayed(posts);
            }

            // Set the posts to air or cue.
            SetNextPosts(posts);

            // Refresh the UI.
            UserTabPageController.RefreshPlayback(!Tab.PlaybackOptions.PreviewBeforeTake);

            // Returns true when there is nothing new to air, so the caller skips sending;
            // returnInsteadOfContinue then tells it whether to end the loop.
            if (posts.Count == 0)
            {
                // If there is nothing to show..
                // One of several problems can cause us to re-enter here..
                // 1. We've aired the entire QuickList, which means we need to advance to the next tab.
                // 2. Our filters don't let us air a single post, which means we need to advance to the next tab.
                int count = ApplicationController.TabController.PostsManager.GetCopyOfOutput(Tab).Count;
                // With looping on and posts still in the output, the loop goes round again and
                // starts from the beginning.
                if (!Tab.PlaybackOptions.LoopPlayback || count == 0)
                {
                    // The list is empty, and there is nothing left to show

                    if (Tab.OutputOptions.SceneType == SceneType.Crawl)
                    {
                        // Wait long enough for the OUT to finish playing
                        int secondsPerPage = Tab.PlaybackOptions.SecondsPerPage;
                        // Pads the wait to nine seconds in total, so with 4 seconds per page the
                        // sleep is 5 seconds.
                        if (secondsPerPage < 9)
                        {
                            Thread.Sleep((9 - secondsPerPage) * 1000);
                        }
                    }
                    else if (Tab.PlaybackOptions.PreviewBeforeTake && UserTabPageController.LastToAir.Count > 0)
                    {
                        // Need to allow last posts that were cued, to take and play.
                        returnInsteadOfContinue = WaitForNextPage(UserTabPageController.LastToAir.ToList());
                        // Lets PagePlayback take the final cued page once before it ends.
                        lastSetOfPosts = true;
                        return true;
                    }

                    returnInsteadOfContinue = StopAndTryPlayNextTab();
                }

                return true;
            }

            return false;
        }

        // Crawl playback.
        private bool CrawlPlayback()
        {
            // False until a page has been sent, so no per-page delay runs before the first post or
            // after a loop wraps.
            bool hasBeenOne = false;
            while (Device.Connected)
            {
                // Waits in 500 ms steps until the device reports this playback's event, meaning
                // the previous text has crawled through.
                if (!ContinueCrawl)
                {
                    Thread.Sleep(500);
                    continue;
                }

                // The first pass loads the scene and sends the play command before any text; the
                // 1.5 second sleep lets the scene settle.
                if (FirstCommand)
                {
                    UpdateMessageDirectoryAndLoadScene();

                    // Issue the generic message command "Play"
                    Device.Execute(PlayGenericMessageCommand.Format(FrameBuffer), PlayGenericMessageCommand.NumberOfResponses);

                    // Wait a tiny bit for the final scene state to be entered.
                    Thread.Sleep(1500);
                }
                else if (hasBeenOne && Tab.PlaybackOptions.SecondsPerPage > 0)
                {
                    // Wait between commands.
                    Thread.Sleep(Tab.PlaybackOptions.SecondsPerPage * 1000);
                }

                // Get the next set of posts.
                IList<UserPost> posts = GetPostsToAir(1);

                // Reset this, since we might need to check it after the continue.
                returnInsteadOfContinue = false;

                // Only one post is fetched per crawl step, so each update carries a single post
                // followed by its event marker.
                if (Continue(posts))
                {
                    // We've either run out of posts, or have encountered an error.
                    if (returnInsteadOfContinue)
                    {
                        return true;
                    }

                    hasBeenOne = false;
                    continue;
                }

                // Cleared before sending, so the loop waits for the event embedded in this text to
                // come back.
                hasBeenOne = true;

                // Restart the response mechanism
                ContinueCrawl = false;

                // Get the data to send over.
                foreach (UserPost post in posts)
                {
                    // setup text
                    string fieldName = Tab.PlaybackOptions.CrawlTextBox;
                    string imageName = ApplicationController.MainController.GetPlaybackImageLocation(Tab, post);
                    string logoName = ApplicationController.MainController.GetLogoImageLocation(Tab, post);
                    string postImageName = ApplicationController.MainController.GetPlaybackPostImageLocation(Tab, post);
                    string postVideoName = ApplicationController.MainController.GetPlaybackPostVideoLocation(Tab, post);
                    string columnData = PostFormatter.FormatCrawlPost(Tab.OutputOptions.GetOutputFormat(),
                        imageName, logoName, postImageName, postVideoName, Tab.OutputOptions.OffsetY, post, true, Tab.OutputOptions.IgnoreRtf);
                    
                    // Can't let RTF get replaced within these functions.
                    columnData = FormatAndInsertEvents(columnData);

                    // Create the commands
                    string cmd = UpdateFieldCommand.Format(Tab.PlaybackOptions.SceneId, fieldName, columnData);

                    // Execute the commands
                    TrySelectFrameBufferAndExecuteCommand(cmd);
                }

                // Set after the loop so the first post of this pass was still formatted without a
                // spacer.
                FirstCommand = false;
            }

            return false;
        }

        private void CueWork()
        {
            // Disable the play button until we are done cueing
            View.TogglePlayButton(false);

            // Gets the next index before it's changed
            if (StartIndex == -1)
            {
                // Taken before CurrentlyCued is cleared below, because the next cue index depends
                // on it.
                StartIndex = UserTabPageController.GetNextCueIndex();
            }

            // Clear out any previously cued posts
            UserTabPageController.CurrentlyCued.Clear();

            // Erases the scene before new data is written, so the cue shows no fields from the
            // previous set.
            TrySelectFrameBufferAndExecuteCommand(EraseSceneFromCanvasCommand.Format(Tab.PlaybackOptions.SceneId));

            // Gets the next posts to cue
            IList<UserPost> posts = GetPostsToAir();

            // Won't cue an empty template
            if (posts.Count > 0)
            {
                // Sets the CurrentlyCued with text
                SetNextPosts(posts);
                
                // Synchronize the ui.. don't play, only cue.
                UserTabPageController.RefreshPlayback(false);
                
                // Only loads and updates the scene; nothing plays until a take.
                SendLoadAndUpdateCommands(posts);
            }

            // Re-enable the play button
            View.TogglePlayButton(true);
        }

        private void DeviceResponseReceived(Device device, CommandData commandData)
        {
            // Responses are matched by the text "E" plus the event number, so each crawl reacts
            // only to its own event.
            if (commandData.Response.Contains(string.Format("E{0}", eventNumber)))
            {
                ContinueCrawl = true;
            }
        }

        // Returns a correctly formatted nodeText, with the event field inserted.
        private string FormatAndInsertEvents(string nodeText)
        {
            // The spacer is added before the event is placed, so the event always follows the post
            // text and not the spacer.
            nodeText = InsertSpacer(nodeText);
            
            // Before inserting the field, turn off attributes that may have been set in the string (bold, italics, underlines)
            if (!Tab.OutputOptions.IgnoreRtf)
            {
                // Resets italic, bold and underline right after the first \langN tag; with no
                // match the reset goes in at position 0.
                Match languageMatch = Regex.Match(nodeText, @"\\lang\d+");
                int positionAfterLanguage = languageMatch.Index + languageMatch.ToString().Length;
                nodeText = nodeText.Insert(positionAfterLanguage, @"\i0\b0\ulnone");
            }
            
            // Advance to a point just after the last space. Starting at the end to skip the trailing }.
            int pos = nodeText.Length - 1;
            // Searches backwards from the end for the last space; if none is found the event goes
            // in at position 0.
            while (nodeText[pos] != ' ' && pos > 0) { pos--; }

            // Insert \event directly before last space
            return nodeText.Insert(pos, String.Format(@"\event{0} ", eventNumber));
        }

        // Lyric requires the { and } and " to be changed.
        private string FormatSpecialCharacters(string nodeText)
        {
            // Quotes and tildes are written as chr() concatenations and braces are escaped,
            // because the text is sent inside a quoted device string.
            return nodeText.Replace("\"", "\" + chr(34) + \"")
                           .Replace("\\\\\\\\", "\" + chr(92) + chr(92) + \"")
                           .Replace("{", "\\{")
                           .Replace("}", "\\}")
                           .Replace("~", "\" + chr(126) + \"");
        }

        // Inserts the spacer between posts.
        private string InsertSpacer(string nodeText)
        {
            string postSpacer = FirstCommand ? string.Empty : Tab.PlaybackOptions.PostSpacer;
            nodeText = nodeText.Insert(0, postSpacer);
            return nodeText;
        }

        // Just checks if we want to send media or text.
        // Parameter can be the format string or an already formatted string.
        private bool IsMedia(string columnFormat)
        {
            // "<postvideo" has no closing bracket, so it also matches longer tags that begin with
            // it.
            return columnFormat.ToLower().Contains("<image>") ||
                   columnFormat.ToLower().Contains("<logo>")  ||
                   columnFormat.ToLower().Contains("<postimage>") ||
                   columnFormat.ToLower().Contains("<postvideo");
        }

        // This function actually does the work of loading the scene.
        private void LoadWork()
        {
            if (!LoadStart())
            {
                return;
            }

            View.UpdateStatus(Resources.LoadingScene, ProgressBarAction.Start);
            UpdateMessageDirectory();
            LoadFinish();
        }

        // Plays the page
        private bool PagePlayback()
        {
            while (Device.Connected)
            {
                IList<UserPost> posts;
                // With preview on, the page cued by the previous pass is taken first, then the
                // next set is cued while the current one plays out.
                if (Tab.PlaybackOptions.PreviewBeforeTake && UserTabPageController.CurrentlyCued.Count > 0)
                {
                    // Cued posts may already have aired through auto move; if none remain, no play
                    // command is sent.
                    TryFilterOutAutoMovePlayed(UserTabPageController.CurrentlyCued.List);

                    if (UserTabPageController.CurrentlyCued.Count > 0)
                    {
                        TrySelectFrameBufferAndExecuteCommand(PlaySpecificMessageCommand.Format(Tab.PlaybackOptions.SceneId));
                    }

                    // Keeps the previous on-air set so posts leaving the screen can be moved after
                    // LastToAir is replaced by the cued set.
                    var temp = UserTabPageController.LastToAir.ToList();
                    UserTabPageController.LastToAir.SetPosts(UserTabPageController.CurrentlyCued.ToList());

                    // Send the load and update commands for the next round, so that the data can update while the current template is still doing its out.
                    posts = GetPostsToAir();

                    RemoveAfterAir(temp.Where(item => posts.Contains(item) == false).ToList());

                    UserTabPageController.RefreshPlayback(true);
                    // Gives the take a second on the device before new load and update commands
                    // are sent.
                    Thread.Sleep(1000);
                }
                else
                {
                    posts = GetPostsToAir();
                }

                // Special case for taking the last set.
                if (lastSetOfPosts && posts.Count == 0 && UserTabPageController.CurrentlyCued.Count == 0)
                {
                    // Reset it for the next run.
                    lastSetOfPosts = false;

                    // Move all last to air to after air
                    RemoveAfterAir(UserTabPageController.LastToAir.ToList());

                    // Clear out the last to air
                    UserTabPageController.LastToAir.Clear(true);
                    return false;
                }

                // Cleared on every other pass so that only the pass straight after Continue set it
                // can end playback here.
                lastSetOfPosts = false;

                // Reset this, since we might need to check it after the continue.
                returnInsteadOfContinue = false;

                // This function returns true if we've hit the end.
                if (Continue(posts))
                {
                    // We've either run out of posts, or have encountered an error.
                    if (returnInsteadOfContinue)
                    {
                        return true;
                    }

                    continue;
                }

                // Slots with no post are filled with blank media or empty text, so old data does
                // not stay in the template.
                SendLoadAndUpdateCommands(posts);

                // Called after the load and update to prevent the flickering of blank data.
                if (Tab.PlaybackOptions.PreviewBeforeTake == false)
                {
                    TrySelectFrameBufferAndExecuteCommand(PlaySpecificMessageCommand.Format(Tab.PlaybackOptions.SceneId));
                    // Passing true when nothing is cued is assumed to also clear the list's
                    // display.
                    UserTabPageController.CurrentlyCued.Clear(UserTabPageController.CurrentlyCued.Count == 0);
                }

                // Waits on the set now on air; a manual advance returns true, which ends playback
                // and leaves the tab ready for the next take.
                if (WaitForNextPage(UserTabPageController.LastToAir.ToList()))
                {
                    return true; // End this method and the playback
                }
            }

            return false;
        }

        // This function actually does the work of killing the pause..
        private void PauseReleaseWork()
        {
            TrySelectFrameBufferAndExecuteCommand(PauseReleaseForSceneCommand.Format(Tab.PlaybackOptions.SceneId));
        }

        private void PlayWork()
        {
            if (!PlayStart())
            {
                return;
            }

            View.UpdateStatus(Resources.PlayingScene, ProgressBarAction.Start);
            View.TogglePlayButton(false);
            View.ToggleStopButton(true);
            View.ToggleLoadButton(false);

            // Stops any other Lyric playback on the same device before this one sends commands.
            LyricPlaybackSynchronizer.Instance.PlaybackStarting(this);

            View.UpdateStatus(Resources.ScenePlaying, ProgressBarAction.Stop);

            if (Tab.OutputOptions.SceneType == SceneType.Page)
            {
                if (PagePlayback())
                {
                    return;
                }
            }
            else
            {
                ContinueCrawl = true;
                AddCrawlSubscription();

                // The subscription was added, but no event was free; crawl playback needs one to
                // pace itself.
                if (eventNumber == -1)
                {
                    throw new Exception("No more available event numbers");
                }

                if (CrawlPlayback())
                {
                    return;
                }
            }

            // Reached when page or crawl playback ends without asking to return, including when
            // the device disconnects.
            StopAndTryPlayNextTab();
        }

        // Removes the device response received event handler, and releases the event number for another usage.
        private void RemoveCrawlSubscription()
        {
            Device.ResponseReceived -= DeviceResponseReceived;
            LyricCrawlEventManager.ReturnEvent(eventNumber);
            // Setting -1 stops the handler matching this playback's old event if the number is
            // handed to another playback.
            eventNumber = -1;
        }

        // Sends the commands to load and update the template.
        // Unlike in the History Playback Controller, does not take a param to manually calculate posts to air,
        //   because we can cue and therefore need these calculations to be done in their respected methods.
        private void SendLoadAndUpdateCommands(IList<UserPost> posts)
        {
            UpdateMessageDirectoryAndLoadScene();

            // Go through each column in the post.
            for (int arrayPosition = 0; arrayPosition < Tab.PlaybackOptions.PostsPerPage; arrayPosition++)
            {
                // Posts fill positions 0 to PostsPerPage-1; each position past the end of the list
                // gets a null post.
                UserPost post = arrayPosition < posts.Count ? posts[arrayPosition] : null;

                foreach (ColumnInfo info in Tab.OutputOptions.ColumnsFormat)
                {
                    // The field name comes from the slot position and column, so every column is
                    // written once for each position.
                    string columnName = GetColumnName(arrayPosition, info);
                    
                    bool media = IsMedia(info.Format);

                    string columnData;
                    if (post == null)
                    {
                        // Use blank media instead
                        string blankImage = ApplicationController.MainController.GetBlankImage(Tab.OutputOptions.OutputImageLocation);
                        string blankVideo = ApplicationController.MainController.GetBlankVideo(Tab.OutputOptions.OutputImageLocation);
                        columnData = media ? PostFormatter.FormatForMedia(info.Format, blankImage, blankImage, blankImage, blankVideo, true) : string.Empty;
                    }
                    else
                    {
                        columnData = PostFormatter.FormatPagePost(info.Format, post, true);

                        string imageName = ApplicationController.MainController.GetPlaybackImageLocation(Tab, post);
                        string logoName = ApplicationController.MainController.GetLogoImageLocation(Tab, post);
                        string postImageName = ApplicationController.MainController.GetPlaybackPostImageLocation(Tab, post);
                        string postVideoName = ApplicationController.MainController.GetPlaybackPostVideoLocation(Tab, post);

                        columnData = PostFormatter.FormatForMedia(columnData, imageName, logoName, postImageName, postVideoName, true);
                    }

                    // Can't let RTF get replaced within these functions.
                    columnData = FormatSpecialCharacters(columnData);

                    string command = media ? UpdateGraphicCommand.Format(Tab.PlaybackOptions.SceneId, columnName, columnData)
                                           : UpdateTemplateOrNodeCommand.Format(Tab.PlaybackOptions.SceneId, columnName,columnData);

                    TrySelectFrameBufferAndExecuteCommand(command);
                }

            }

            if (Tab.PlaybackOptions.ExecuteMacro)
            {
                TrySelectFrameBufferAndExecuteCommand(ExecuteEmbeddedMacroCommand.Format());
                // Follows the macro command with a 1 ms sleep.
                Thread.Sleep(1);
            }
        }

        // Sets the next set of posts to be aired or cued.
        private void SetNextPosts(System.Collections.Generic.IList<UserPost> posts)
        {
            // Only page scenes with preview hold a cued set; crawls and direct page playback write
            // straight to LastToAir.
            if (Tab.PlaybackOptions.PreviewBeforeTake && Tab.OutputOptions.SceneType == SceneType.Page)
            {
                UserTabPageController.CurrentlyCued.SetPosts(posts);
            }
            else
            {
                UserTabPageController.LastToAir.SetPosts(posts);
            }
        }

        // This function actually does the work of stopping..
        private void StopWork(object param)
        {
            // The argument is the manual flag passed to Thread.Start in StopPlay.
            var manual = (bool)param;

            if (!Device.Connected)
            {
                ConnectionError();
            }

            stopping = true;

            View.UpdateStatus(Resources.StoppingScene, ProgressBarAction.Start);

            // If we're manual or we're not starting the playback for the other tab, then we kill the play thread.
            if (manual || !Tab.PlaybackOptions.StartPlaybackForOtherTab)
            {
                KillPlayThread();
            }

            if (manual || Tab.PlaybackOptions.ForceStop || !Tab.PlaybackOptions.StartPlaybackForOtherTab)
            {
                StopPlayback();
            }

            // Runs for page playback too; it unhooks the handler and returns the current event
            // number, which may be -1.
            RemoveCrawlSubscription();

            LyricPlaybackSynchronizer.Instance.PlaybackStopping(this);

            UserTabPageController.CurrentlyCued.Clear(true);
            UserTabPageController.FinishPlayback();

            UserTabPageController.RefreshPlayback(true);

            View.TogglePlayButton(true);
            View.ToggleStopButton(false);
            View.ToggleLoadButton(true);

            UserTabPageController.UpdateDeviceStatus(false);

            View.UpdateStatus(Resources.SceneStopped, ProgressBarAction.Stop);

            stopping = false;
        }

        // Sends a command after an attempt to select the correct FB if the user wants one and the device has one to select.
        private void TrySelectFrameBufferAndExecuteCommand(string command, int numResponses = 1)
        {
            // This cast throws when the device is not a LyricDevice, unlike the guarded cast in
            // FrameBuffer.
            if (((LyricDevice)Device).AvailableFrameBuffers > 1)
            {
                Device.Execute(SelectFrameBufferCommand.Format(Tab.PlaybackOptions.FrameBuffer));
            }

            Device.Execute(command, numResponses);
        }

        // Executes the UpdateDirectoryCommand if the property is set.
        private void UpdateMessageDirectory()
        {
            string messageDirectory = Tab.PlaybackOptions.MessageDirectory;
            // A null or empty directory sends no command and keeps the device's current directory.
            if (!string.IsNullOrEmpty(messageDirectory))
            {
                Device.Execute(UpdateDirectoryCommand.Format(messageDirectory));
            }
        }

        // Executes the commands for updating the directory and loading the scene.
        private void UpdateMessageDirectoryAndLoadScene()
        {
            UpdateMessageDirectory();

            // Enter the template
            Device.Execute(LoadMessageFromIdCommand.Format(Tab.PlaybackOptions.SceneId, FrameBuffer), LoadMessageFromIdCommand.NumberOfResponses);
        }

        // Waits for the next the page.
        private bool WaitForNextPage(IList<UserPost> posts)
        {
            // Timed advance sleeps for the page time and returns false to keep looping; any other
            // advance returns true to stop and wait for the user.
            if (Tab.PlaybackOptions.AdvanceType == AdvanceType.Automatically)
            {
                // Wait
                Thread.Sleep(GetSecondsPerPage(posts) * 1000);
                return false;
            }

            // Cue the next post
            UserTabPageController.RefreshPlayback(true);
            View.TogglePlayButton(true);
            View.ToggleStopButton(true);
            return true;
        }
    }
}
