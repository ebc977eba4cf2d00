/*
 * Loads and saves a tab's output posts as an XML file in its working directory, retrying a failing
 * file operation up to four more times, 250 ms apart. WriteObject holds the file open exclusively
 * while it merges. It marks the tab busy through WriteInstanceControl, replays recent commands
 * onto the list already in the file, and keeps this instance's image, video and play-count values.
 * It then hands the merged list to the posts manager and output writer and rewrites the file
 * before clearing the busy mark.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    public class OutputPostsObjectPreserver : IObjectPreserver
    {
        private readonly ApplicationController applicationController;

        public OutputPostsObjectPreserver(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
        }

        /// <summary>
        /// Fills preservable.OutputPosts from the tab's file; if the file holds nothing or every
        /// attempt fails, the object is left unchanged.
        /// </summary>
        public void ReadObject(IPreservable obj)
        {
            var preservable = (OutputPostsPreservable) obj;
            UserTab tab = preservable.UserTab;
            string filepath = FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, tab.GeneralOptions.Username, FileIo.OutputPostsFilename, FileIo.XmlExtension);

            const int maxRetry = 4;
            int retry = 0;

            while (true)
            {
                try
                {
                    using (var fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var loaded = fileStream.ReadObject<OutputPostsPreservable>();
                        if (loaded != null)
                        {
                            preservable.OutputPosts = loaded.OutputPosts;
                        }
                        break;
                    }
                }
                catch (Exception)
                {
                    // Attempts run with retry 0 to 4, so five tries and four sleeps, about one
                    // second of waiting, before giving up silently.
                    if (retry == maxRetry)
                    {
                        break;
                    }

                    retry++;
                    Thread.Sleep(250);
                }
            }
        }

        public void WriteObject(IPreservable obj)
        {
            // Without a validated license nothing is merged or written.
            if (!LicenseManager.Instance.Validated)
            {
                return;
            }

            var preservable = (OutputPostsPreservable) obj;

            const int maxRetry = 4;
            int retry = 0;
            bool busy = false;

            UserTab userTab = preservable.UserTab;
            UserTabPage page = applicationController.UserTabManager.GetPage(userTab);
            string filepath = FileIo.FormatTabFilePath(userTab.GeneralOptions.WorkingDirectory,userTab.GeneralOptions.Username, FileIo.OutputPostsFilename, FileIo.XmlExtension);

            while (true)
            {
                try
                {
                    // FileShare.None keeps any other open of this file out until the merge below
                    // is written back.
                    using (var fileStream = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        var controlPreservable = new ControlPreservable { UserTab = userTab };
                        applicationController.FileIo.ReadObject(controlPreservable);
                        applicationController.WriteInstanceControl(userTab, true, new List<Commands.ICommand>());
                        // Set right after marking the tab busy so the catch knows it must clear
                        // that mark if a later step throws.
                        busy = true;
                        page.Controller.WriteInputPosts();

                        // Posts already saved in the file are the merge target; an empty or
                        // unreadable file falls back to this instance's own list.
                        var newPreservable = fileStream.ReadObject<OutputPostsPreservable>() ?? preservable;
                        // Read before ExecuteRecentOn and passed to the final WriteInstanceControl
                        // call.
                        List<Commands.ICommand> recentCommands = page.Controller.CommandExecutorManager.RecentCommands;
                        page.Controller.CommandExecutorManager.ExecuteRecentOn(preservable.OutputPosts, newPreservable.OutputPosts, controlPreservable.LastCommands);

                        // Keeps this instance's local media locations and play counts on the
                        // merged posts.
                        OverrideProperties(preservable.OutputPosts, newPreservable.OutputPosts);
                        applicationController.TabController.PostsManager.ReplaceOutputPosts(userTab, newPreservable.OutputPosts);
                        applicationController.TabController.FixOutputIntegrity(page, userTab);
                        
                        applicationController.FileIo.WritePostsToOutput(newPreservable.OutputPosts, userTab);
                                                                       
                        // OpenOrCreate kept the old bytes; truncating to zero also moves the
                        // position back to the start, so the new XML replaces the old.
                        fileStream.SetLength(0);
                        fileStream.WriteObject(newPreservable);
                        
                        applicationController.WriteInstanceControl(userTab, false, recentCommands);
                        busy = false;
                        
                        break;
                    }
                }
                catch (Exception)
                {
                    // Clears the busy mark with an empty command list; a failure there is ignored
                    // so the retry logic still runs.
                    if (busy)
                    {
                        busy = false;
                        try
                        {
                            applicationController.WriteInstanceControl(userTab, false, new List<Commands.ICommand>());
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (retry == maxRetry)
                    {
                        break;
                    }

                    retry++;
                    Thread.Sleep(250);
                }
            }          
        }

        /// <summary>
        /// For each destination post that Equals some source post, copies the image type, avatar,
        /// post image and video locations and play count from it. Each lookup is a linear search of
        /// source.
        /// </summary>
        private void OverrideProperties(List<UserPost> source, IEnumerable<UserPost> destination)
        {
            if (source == destination)
            {
                return;
            }

            foreach (UserPost userPost in destination)
            {
                UserPost found = source.Find(up => up.Equals(userPost));
                if (found != null)
                {
                    userPost.ImageType = found.ImageType;
                    userPost.AvatarLocation = found.AvatarLocation;
                    userPost.PostImageLocation = found.PostImageLocation;
                    userPost.PostVideo.Location = found.PostVideo.Location;
                    userPost.PlayCount = found.PlayCount;
                }
            }
        }
    }
}
