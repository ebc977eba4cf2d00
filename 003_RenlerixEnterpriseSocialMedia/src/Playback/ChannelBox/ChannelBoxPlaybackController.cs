/*
 * Drives a ChannelBox scene on one device through separate worker threads for load, play, stop and
 * canvas clearing. Load waits its turn on the device through ChannelBoxLoadSynchronizer, sends the
 * load command and polls the scene state. Play starts the scene if it is loaded, then loops,
 * pushing each page of posts as one multi-field update. Stop kills the play and load threads as
 * needed and resets the buttons. Scene state is found by searching the SceneStateCommand response
 * for substrings, and the loading and stopping flags keep a second load or stop from starting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MivaTro.Enterprise.Logging;
using Renlerix.Enterprise.Automation.ChannelBox.Commands;
using Renlerix.Enterprise.SocialMedia.Common;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers;
using resources = Renlerix.Enterprise.SocialMedia.Properties.Resources;

namespace Renlerix.Enterprise.SocialMedia.Playback.ChannelBox
{
    public class ChannelBoxPlaybackController : PlaybackController
    {
        /// <summary>
        /// Value sent with single-control updates to press the configured play or stop action.
        /// </summary>
        private const string ButtonDownValue = "1";
        /// <summary>
        /// State names are matched as substrings of the device's scene-state response.
        /// </summary>
        private const string LoadedState = "Loaded";
        private const string LoadingState = "Loading";
        private const string NonExistentState = "NonExistent";
        private const string PlayingState = "Playing";
        private const string StoppingState = "Stopping";
        /// <summary>
        /// Set by LoadWork for the length of a load, and read by StartLoad and StopWork.
        /// </summary>
        private bool loading;
        private bool stopping;

        public ChannelBoxPlaybackController(ApplicationController applicationController,
                                            UserTabPageController userTabPageController,
                                            UserTabPage view) : base(applicationController, userTabPageController, view)
        {
        }

        public override void ClearCanvas(bool join)
        {
            LogManager.Log("ChannelBoxPlaybackController",
                           string.Format("Clearing fields for scene {0} on {1}.", Tab.PlaybackOptions.SceneId, Device.Name),
                           LogLevel.Info);

            // With join true the caller waits for the clear to finish.
            var thread = ThreadFactory.Create(ClearCanvasWork, "CB Playback Clear Canvas Thread", true);
            thread.Start();

            if (join)
                thread.Join();
        }

        public override void CuePlay(int index)
        {
        }

        public override void PauseRelease()
        {
        }

        public override void StartLoad()
        {
            // A second request is ignored while a load thread has loading set.
            if (loading)
                return;

            LoadThread = ThreadFactory.Create(LoadWork, "CB Playback Load Thread", true);
            LoadThread.Start();
        }

        public override void StartPlay(int index, bool manual = true)
        {
            // The old play loop is killed first, so only one PlayWork thread pushes pages.
            KillPlayThread();

            PlayThread = ThreadFactory.Create(PlayWork, "CB Playback Play Thread", true);
            StartIndex = index;

            // An automatic restart clears FirstCommand, so the PlayAction is not sent again unless
            // PlaySceneAndWait has to start the scene.
            if (!manual)
                FirstCommand = false;

            PlayThread.Start();
        }

        public override void StopPlay(bool manual, bool join = false)
        {
            // Set inside StopWork, so a stop request that arrives while one is running is dropped.
            if (stopping)
                return;

            LogManager.Log("ChannelBoxPlaybackController",
                           string.Format("Stopping playback scene {0} on {1}.", Tab.PlaybackOptions.SceneId, Device.Name),
                           LogLevel.Info);

            StopThread = ThreadFactory.Create(StopWork, "CB Playback Stop thread", true);
            // The manual flag reaches StopWork as the thread's object parameter.
            StopThread.Start(manual);

            if (join)
                StopThread.Join();
        }

        public override void StopPlayback()
        {
            string stopCommand;

            // A bit of a hack, but currently all ChannelBox scenes that have a transition need
            // to use the 'B Text' field in their Stop command rather than the standard stop
            // (they should be modified instead, but there's no point so long as ChannelBox
            // remains obsolete).
            if (!string.IsNullOrEmpty(Tab.PlaybackOptions.StopAction))
            {
                stopCommand = UpdateSingleControlCommand.Format(Tab.PlaybackOptions.SceneId,
                                                                Tab.PlaybackOptions.StopAction,
                                                                ButtonDownValue);
            }
            else
                stopCommand = StopCommand.Format(Tab.PlaybackOptions.SceneId);

            Device.Execute(stopCommand);
        }

        private string BuildUpdateCommand(IList<UserPost> posts)
        {
            // Builds one field for each column of each page slot. For example, with PostsPerPage
            // 3, two posts and two columns, this gives six fields, and the two for slot 2 are
            // empty, so text left from an earlier page is cleared.
            IList<ColumnInfo> columns = Tab.OutputOptions.ColumnsFormat;
            var fields = new Dictionary<string, string>();

            for (int x = 0; x < Tab.PlaybackOptions.PostsPerPage; x++)
            {
                var currentPost = (x < posts.Count) ? posts[x] : null;

                foreach (ColumnInfo ci in columns)
                {
                    string fieldName = GetColumnName(x, ci);
                    string unformattedData = (currentPost == null) ? string.Empty : ci.Format;
                    string formattedData;

                    if (currentPost == null)
                        formattedData = unformattedData;
                    else
                    {
                        // Braces are escaped before FormatForMedia runs, so anything that call
                        // inserts is left unescaped.
                        formattedData = FormatSpecialCharacters(PostFormatter.FormatPagePost(unformattedData,
                                                                                             currentPost,
                                                                                             true));

                        string playbackImage = ApplicationController.MainController.GetPlaybackImageLocation(Tab,
                                                                                                             currentPost);
                        string logoImage = ApplicationController.MainController.GetLogoImageLocation(Tab, currentPost);
                        string postImage = ApplicationController.MainController.GetPlaybackPostImageLocation(Tab,
                                                                                                             currentPost);
                        string postVideo = ApplicationController.MainController.GetPlaybackPostVideoLocation(Tab,
                                                                                                             currentPost);

                        formattedData = PostFormatter.FormatForMedia(formattedData,
                                                                     playbackImage,
                                                                     logoImage,
                                                                     postImage,
                                                                     postVideo,
                                                                     false);
                    }

                    // Assigning by indexer means a repeated field name keeps the last value.
                    fields[fieldName] = formattedData;
                }
            }

            return UpdateMultipleControlsCommand.Format(Tab.PlaybackOptions.SceneId, fields);
        }

        private void ClearCanvasWork()
        {
            // A page of nulls makes every field empty.
            var posts = new List<UserPost>();

            for (int x = 0; x < Tab.PlaybackOptions.PostsPerPage; x++)
                posts.Add(null);

            Device.Execute(BuildUpdateCommand(posts));
        }

        private bool CurrentStateIs(params string[] states)
        {
            string response = Device.GetResponse(SceneStateCommand.Format(Tab.PlaybackOptions.SceneId));
            // A response of "*" counts as a match for any state, and several states match if any
            // one is contained.
            return states.Any(response.Contains) || response.Equals("*");
        }

        private string FormatSpecialCharacters(string formatPagePost)
        {
            // Each brace becomes two backslashes followed by the brace, so "a{b}" becomes
            // a\\{b\\}.
            return formatPagePost.Replace("{", "\\\\{").Replace("}", "\\\\}");
        }

        private bool LoadSceneAndWait()
        {
            // A scene that is already playing needs no load and counts as a success.
            if (CurrentStateIs(PlayingState))
                return true;

            View.UpdateStatus(resources.WaitingToLoadScene, ProgressBarAction.Start);
            // Waits for other controllers on the same device first, and registers only afterwards,
            // so it never waits on itself.
            ChannelBoxLoadSynchronizer.Instance.BlockUntilOthersFinishLoading(this);

            View.UpdateStatus(resources.LoadingScene, ProgressBarAction.AsIs);
            ChannelBoxLoadSynchronizer.Instance.StartLoading(this);

            Device.Execute(LoadCommand.Format(Tab.PlaybackOptions.SceneId));
            // Short pause before the first state poll.
            Thread.Sleep(100);

            // Polls every three seconds. If the state becomes neither Loading nor Loaded, the load
            // has failed and false is returned.
            while (!CurrentStateIs(LoadedState))
            {
                Thread.Sleep(3000);
                if (!CurrentStateIs(LoadingState, LoadedState))
                    return false;
            }

            return true;
        }

        private void LoadWork()
        {
            if (!LoadStart())
                return;

            loading = true;
            View.TogglePlayButton(false);
            View.ToggleStopButton(false);
            View.ToggleLoadButton(false);

            bool didLoad = LoadSceneAndWait();
            // Deregisters whatever the outcome, so other controllers waiting on this device can go
            // on.
            ChannelBoxLoadSynchronizer.Instance.FinishLoading(this);

            LoadFinish();
            // A failed load is treated as an unexpected stop after the base LoadFinish has run.
            if (!didLoad)
                UnexpectedStop();

            loading = false;
        }

        private bool NotLoaded()
        {
            // Uses the retrying check, which waits out NonExistent or Stopping responses.
            return !TryCurrentStateIs(LoadedState);
        }

        private bool NotPlaying()
        {
            return !TryCurrentStateIs(PlayingState);
        }

        private void PlaySceneAndWait()
        {
            View.UpdateStatus(resources.PlayingScene, ProgressBarAction.Start);
            Device.Execute(PlayCommand.Format(Tab.PlaybackOptions.SceneId));

            // The loop ends only once the response contains Playing or is "*".
            while (!CurrentStateIs(PlayingState))
                Thread.Sleep(2000);

            View.UpdateStatus(resources.ScenePlaying, ProgressBarAction.Stop);
            // Marks the next page update as the first, so PlayWork also sends the PlayAction.
            FirstCommand = true;
        }

        private void PlayWork()
        {
            if (!PlayStart())
                return;

            // Runs one page per pass while connected, and a disconnect falls through to
            // StopAndTryPlayNextTab.
            while (Device.Connected)
            {
                View.TogglePlayButton(false);
                View.ToggleLoadButton(false);
                View.ToggleStopButton(true);

                if (NotPlaying())
                {
                    // A scene that is neither playing nor loaded can't be played, so playback is
                    // ended as unexpected.
                    if (NotLoaded())
                    {
                        UnexpectedStop();
                        return;
                    }

                    PlaySceneAndWait();
                }

                // If this is a hard-cut scene, there's no need to do anything 
                // other than (re-) start playback.
                if (Tab.OutputOptions.SceneType == SceneType.HardCut)
                    return;

                // Otherwise, fetch and layout posts.
                IList<UserPost> posts = GetPostsToAir();
                // The StartIndex given to StartPlay is reset to -1 right after the posts are
                // fetched.
                StartIndex = -1;

                // Previously aired posts that are missing from the new page go to RemoveAfterAir.
                // This diff has to be taken before SetPosts replaces LastToAir.
                RemoveAfterAir(UserTabPageController.LastToAir.Where(item => !posts.Contains(item)).ToList());
                TryFilterOutAutoMovePlayed(posts);
                UserTabPageController.LastToAir.SetPosts(posts);

                if (posts.Count == 0)
                {
                    // An empty page stops playback unless looping is on and output still has
                    // posts; in that case the loop fetches again at once, with no sleep.
                    if (!Tab.PlaybackOptions.LoopPlayback ||
                        ApplicationController.TabController.PostsManager.GetCopyOfOutput(Tab).Count == 0)
                    {
                        StopAndTryPlayNextTab();
                        return;
                    }
                }
                else
                {
                    UserTabPageController.RefreshPlayback(true);
                    Device.Execute(BuildUpdateCommand(posts));

                    if (FirstCommand)
                    {
                        // On the first update of a run, the transition's PlayAction is pressed
                        // once after the fields are sent.
                        StartPlayback();
                        FirstCommand = false;
                    }

                    if (Tab.PlaybackOptions.AdvanceType == AdvanceType.Automatically)
                    {
                        // Automatic advance waits GetSecondsPerPage(posts) seconds, for example 5
                        // gives 5000 ms, before the next page.
                        Thread.Sleep(GetSecondsPerPage(posts) * 1000);
                    }
                    else
                    {
                        // Manual advance ends the thread here and re-enables Play, so the next
                        // page needs another StartPlay.
                        UserTabPageController.RefreshPlayback(true);
                        View.TogglePlayButton(true);
                        View.ToggleStopButton(true);
                        return;
                    }
                }
            }

            StopAndTryPlayNextTab();
        }

        private void StartPlayback()
        {
            if (string.IsNullOrEmpty(Tab.PlaybackOptions.PlayAction))
                return;

            // This is for 'transition' scenes. The first time we change a scene we must use the
            // Play command, but the secondary data field remains lit between scenes. Therefore we
            // use this first time to set a secondary action command (usually 'B Text').
            Device.Execute(UpdateSingleControlCommand.Format(Tab.PlaybackOptions.SceneId,
                                                             Tab.PlaybackOptions.PlayAction,
                                                             ButtonDownValue));
        }

        private void Stop(bool manual = false)
        {
            // The stop command is sent when the stop is manual, when ForceStop is set or when no
            // other tab takes over playback; otherwise no stop command is sent.
            if (manual || Tab.PlaybackOptions.ForceStop || !Tab.PlaybackOptions.StartPlaybackForOtherTab)
                StopPlayback();

            // Resets FirstCommand, so the next run presses the PlayAction again.
            FirstCommand = true;
            UserTabPageController.FinishPlayback();
            UserTabPageController.RefreshPlayback(true);

            View.TogglePlayButton(true);
            View.ToggleLoadButton(true);
            View.ToggleStopButton(false);
            UserTabPageController.UpdateDeviceStatus(false);
        }

        private void StopWork(object param)
        {
            var manual = (bool) param;
            // A lost connection is reported, but the stop still goes ahead so the buttons are
            // reset.
            if (!Device.Connected)
                ConnectionError();

            stopping = true;

            View.UpdateStatus(resources.StoppingScene, ProgressBarAction.Start);

            // An automatic stop with StartPlaybackForOtherTab set leaves the play thread running.
            if (manual || !Tab.PlaybackOptions.StartPlaybackForOtherTab)
                KillPlayThread();

            if (loading)
            {
                // Releases this controller's synchronizer entry before the load thread is killed,
                // so waiters on the same device are freed.
                ChannelBoxLoadSynchronizer.Instance.FinishLoading(this);
                View.UpdateStatus(resources.LoadingSceneStoppedBecauseOfDisconnect, ProgressBarAction.Stop);
                KillLoadThread();
                loading = false;
            }
            else
                View.UpdateStatus(resources.SceneStopped, ProgressBarAction.Stop);

            Stop(manual);
            stopping = false;
        }

        private bool TryCurrentStateIs(string state)
        {
            string response;
            // Retries up to 10 times, one second apart, while the response shows NonExistent or
            // Stopping. For example, two Stopping replies followed by Loaded take about two
            // seconds and return true for LoadedState.
            int retries = 10;

            do
            {
                response = Device.GetResponse(SceneStateCommand.Format(Tab.PlaybackOptions.SceneId));
                if (string.IsNullOrEmpty(response))
                {
                    // An empty response is reported as a connection error and counts as not being
                    // in the state.
                    ConnectionError();
                    return false;
                }

                if (response.Contains(NonExistentState) || response.Contains(StoppingState))
                {
                    Thread.Sleep(1000);
                    retries--;
                }
            } while ((response.Contains(NonExistentState) || response.Contains(StoppingState)) && retries > 0);

            // Unlike CurrentStateIs, "*" is not accepted here, and a state still Stopping after
            // all retries yields false unless that is the state asked for.
            return response.Contains(state);
        }

        private void UnexpectedStop()
        {
            LogManager.Log("ChannelBoxPlaybackController",
                           string.Format("An unexpected stop occured while playing for {0}. Reason: {1}", Device.Name,
                                         resources.SceneManuallyStopped),
                           LogLevel.Error);

            View.UpdateStatus(resources.SceneManuallyStopped, ProgressBarAction.Stop);
            // Stop runs as non-manual, and then its buttons are overridden: Play is disabled and
            // Load is enabled and shown, so the scene has to be loaded again.
            Stop();

            View.TogglePlayButton(false);
            View.ToggleStopButton(false);
            View.ToggleLoadButton(true);
            View.ToggleLoadVisibility(true);
        }
    }
}
