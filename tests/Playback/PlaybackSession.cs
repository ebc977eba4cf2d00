using System;
using System.IO;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.NewTab;
using Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using Shout.Tests.SocialMedia;

namespace Shout.Tests.Playback
{
    /// <summary>
    /// Starts the program behind the licence with the given devices saved in its devices.xml, and
    /// makes tabs with output posts the way the program does.
    /// </summary>
    public static class PlaybackSession
    {
        public static MainWindow Start(LicenseType licenseType, params Tuple<Device, int>[] devices)
        {
            ShoutSession.ClearData();
            if (devices.Length > 0)
            {
                Directory.CreateDirectory(FileIo.GetAppDataPath().Replace('\\', '/'));
                var saved = new DeviceManager(FileIo.DevicesFileLocation, new[] { typeof(LyricDevice), typeof(ChannelBoxDevice) });
                foreach (var device in devices)
                {
                    var connection = (OutgoingNetworkConnection)device.Item1.Connection;
                    connection.Address = "127.0.0.1";
                    connection.Port = device.Item2;
                    device.Item1.ConnectOnStartup = true;
                    saved.Devices.Add(device.Item1);
                }
                saved.SaveSettings();
            }
            var window = ShoutSession.Start(licenseType, false);
            foreach (var device in devices)
                ShoutSession.WaitFor(() => DeviceManager.Instance.GetDeviceFromId(device.Item1.DeviceId).Connected);
            return window;
        }

        /// <summary>
        /// Adds a tab as MainWindowController.AddNewTab does with the wizard's result, puts the
        /// posts into its input through a search token and approves them to output.
        /// </summary>
        public static UserTabPage AddTab(MainWindow window, Device device, PlaybackOptions playback, SceneType sceneType, params string[] texts)
        {
            return AddTab(window, device, playback, sceneType, new QuaveZaOptions(), texts);
        }

        public static UserTabPage AddTab(MainWindow window, Device device, PlaybackOptions playback, SceneType sceneType, QuaveZaOptions quaveZa, params string[] texts)
        {
            var main = window.Controller;
            var application = main.ApplicationController;
            var name = application.UserTabManager.GetNextTabName();
            var page = main.CreateAndAddTab(name);
            var result = new NewTabResult
            {
                Created = true,
                GeneralOptions = new GeneralOptions { Username = name, WorkingDirectory = application.FileIo.GetDefaultWorkingDirectory(name, true) },
                InputOptions = new InputOptions(),
                OutputOptions = new OutputOptions { SceneType = sceneType },
                PlaybackOptions = playback,
                QuaveZaOptions = quaveZa,
                Device = device
            };
            playback.Device = device;
            var tab = application.UserTabManager.CreateAndAdd(page, result);
            application.TabController.DeviceManager.Add(tab, device);
            application.TabController.TogglePlaybackControls(page);
            return AddPosts(window, page, texts);
        }

        /// <summary>
        /// Puts the posts into the tab's input through a search token and approves them to output.
        /// </summary>
        public static UserTabPage AddPosts(MainWindow window, UserTabPage page, params string[] texts)
        {
            var application = window.Controller.ApplicationController;
            var tab = application.UserTabManager.Get(page);
            var token = new SearchToken { Name = "shout" };
            var now = DateTime.Now;
            token.Posts.AddRange(texts.Select((text, i) => new UserPost
            {
                Id = "p" + i,
                User = "user" + i,
                RealName = "User " + i,
                Text = text,
                CreatedAt = now.AddMinutes(-i),
                PostType = SocialMediaDataSourceType.TwitterAccount
            }));
            application.TabController.SearchTokenManager.InsertToken(tab, token);
            page.Controller.AddListsToPage();
            page.Controller.SelectList(token);
            var items = page.InputPosts.Reverse().ToList();
            page.Controller.MoveToOutput(items, page.NextOutputIndex());
            return page;
        }

        /// <summary>
        /// Disconnects the device as the device manager's Disconnect does, on a pool thread, while
        /// this thread goes on pumping messages: a playback thread may still be handing a command
        /// to the device manager's log on the UI thread, holding the connection's command queue.
        /// </summary>
        public static void Disconnect(Device device)
        {
            var done = false;
            ThreadPool.QueueUserWorkItem(state => { device.Disconnect(); done = true; });
            Xunit.Assert.True(ShoutSession.WaitFor(() => done));
        }

        public static PlaybackOptions Options(string scene, AdvanceType advance)
        {
            var options = new PlaybackOptions { SceneId = scene, AdvanceType = advance, DeleteAfterAir = false, SecondsPerPage = 1 };
            foreach (var time in options.TimeOnAir)
                time.TimeInSeconds = 1;
            return options;
        }
    }
}
