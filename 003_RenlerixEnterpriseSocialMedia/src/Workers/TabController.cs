/*
 * Coordinates one tab's state. It builds per-tab managers for accounts, lists, search tokens,
 * posts, blacklist, devices and refreshers, and exposes them so that workers such as the post
 * setter and the staged refresher reach them through one object. Its methods combine these
 * managers with application-wide services from ApplicationController to refresh pages, load saved
 * input and output from file, save images and videos, toggle playback controls and tear a tab
 * down. A tab is keyed by its UserTab, which is found from a UserTabPage through the application's
 * UserTabManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using MivaTro.Enterprise.Logging;
using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Managers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers.Refresher;

namespace Renlerix.Enterprise.SocialMedia.Workers
{
    public class TabController
    {
        private readonly TabAccountManager accountManager;
        private readonly ApplicationController applicationController;
        private readonly TabBlacklistManager blacklistManager;
        private readonly TabDeviceManager deviceManager;
        private readonly TabListManager listManager;
        private readonly TabPostsManager postsManager;
        private readonly TabRefresherManager refresherManager;
        private readonly TabSearchTokenManager searchTokenManager;
        private readonly TabStagedRefresher tabRefresher;

        public TabController(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
            postsManager = new TabPostsManager();
            listManager = new TabListManager();
            accountManager = new TabAccountManager(applicationController);
            searchTokenManager = new TabSearchTokenManager();
            refresherManager = new TabRefresherManager();
            deviceManager = new TabDeviceManager(applicationController);
            tabRefresher = new TabStagedRefresher(applicationController, this);
            blacklistManager = new TabBlacklistManager();
        }

        public TabAccountManager AccountManager
        {
            get { return accountManager; }
        }

        public TabBlacklistManager BlacklistManager
        {
            get { return blacklistManager; }
        }

        public TabDeviceManager DeviceManager
        {
            get { return deviceManager; }
        }

        public TabListManager ListManager
        {
            get { return listManager; }
        }

        public TabPostsManager PostsManager
        {
            get { return postsManager; }
        }

        public TabRefresherManager RefresherManager
        {
            get { return refresherManager; }
        }

        public TabSearchTokenManager SearchTokenManager
        {
            get { return searchTokenManager; }
        }

        public void FilterAndFindReplace(InputPostsPreservable saveFile)
        {
            applicationController.PostManipulator.ManipulateAll(saveFile);
        }

        /// <summary>
        /// Rebuilds the output so that each output post whose Id matches a post fetched for the
        /// view becomes that fetched instance, after CloneFrom is called on it with the output
        /// post. An unmatched post stays as it is and has CloneFrom called on itself. Order is
        /// kept, and the output is cleared and refilled in one step at the end.
        /// </summary>
        public void FixOutputIntegrity(UserTabPage view, UserTab userTab)
        {
            var posts = postsManager.GetCopyOfOutput(userTab);
            var shoutTabs = applicationController.PostFetcher.GetAllPosts(view).ToList();
            var newPosts = new List<UserPost>();
            foreach (UserPost post in posts)
            {
                UserPost newPost = shoutTabs.Find(t => t.Id.Equals(post.Id)) ?? post;
                newPost.CloneFrom(post);
                newPosts.Add(newPost);
            }
            postsManager.ClearOutputPosts(userTab);
            postsManager.InsertToOutput(userTab, newPosts);
        }

        /// <summary>
        /// Returns the tab's lists, in the tab's order, that also belong to the account in the
        /// application-wide account manager; lists of the account that are not on the tab are left
        /// out.
        /// </summary>
        public IEnumerable<UserList> GetTabListsForAccount(UserTab tab, Account account)
        {
            var lists = applicationController.AccountManager.Get(account);
            return listManager.Get(tab).Where(lists.Contains);
        }

        public void RefreshPage(UserTabPage view, IFilterType selectedList, RefreshSequenceType refreshType)
        {
            // A page that is already updating ignores further refresh requests instead of queuing
            // them. It counts as updating from here, so a second request made before the refresh
            // thread starts is ignored too.
            if (view.Updating) return;
            view.Updating = true;

            // Hands the request to the staged refresher; this method does not clear the Updating
            // flag set above.
            tabRefresher.Refresh(new RefreshPageInfo
            {
                UserTabPage = view,
                UserTab = applicationController.UserTabManager.Get(view),
                SelectedList = selectedList,
                RefreshSequenceType = refreshType
            });
        }

        /// <summary>
        /// Removes the post from only the first container that holds it, checking accounts, then
        /// search tokens, then lists. Any stops at the first Remove that returns true, so a post
        /// held by two sources stays in the later one.
        /// </summary>
        public void RemovePostFromOwner(UserTab tab, UserPost post)
        {
            //if any of the accounts returns true, this returns true.
            if (accountManager.Get(tab).Any(account => account.Posts.Remove(post)))
            {
                return;
            }
            //if any of the filters return true, this returns true.
            if (searchTokenManager.Get(tab).Any(searchToken => searchToken.Posts.Remove(post)))
            {
                return;
            }
            //if any of the filters return true, this returns true.
            listManager.Get(tab).Any(userList => userList.Posts.Remove(post));
        }

        /// <summary>
        /// Returns at once; the teardown runs on a thread-pool thread in RemoveTabInner.
        /// </summary>
        public void RemoveTab(UserTabPage view)
        {
            ThreadPool.QueueUserWorkItem(RemoveTabInner, view);
        }

        /// <summary>
        /// Saves images for every post the tab can see into the application image store and prunes
        /// unused images. It can also store videos, then copies images and videos of the output
        /// posts to the tab's output folder.
        /// </summary>
        public void SaveImages(UserTab tab, UserTabPage page, bool saveGlobalToOutput)
        {
            page.UpdateStatus(Resources.LoadingImagesText, ProgressBarAction.AsIs);

            UserTabPageController controller = page.Controller;

            //this means that the main image manager will be populated with all images from all
            //sources. This is to ensure that images are not blackened for images that have a global
            //input, but the other three input options have been disabled.
            var postsFromSources = new List<UserPost>();
            foreach (Account account in accountManager.Get(tab))
            {
                postsFromSources.AddRange(account.Posts);
            }
            foreach (SearchToken searchToken in searchTokenManager.Get(tab))
            {
                postsFromSources.AddRange(searchToken.Posts);
            }
            foreach (UserList list in listManager.Get(tab))
            {
                postsFromSources.AddRange(list.Posts);
            }

            //do the same for a moderator messages list and a favorites list.
            postsFromSources.AddRange(applicationController.ModeratorMessages.Posts);
            postsFromSources.AddRange(applicationController.FavoriteMessages.Posts);

            //do the same speical process for output posts
            postsFromSources.AddRange(postsManager.GetCopyOfOutput(tab));

            //preform the save of images from posts to the main image manager.
            applicationController.ImageIo.SaveImages(postsFromSources, controller, tab);
            controller.RemoveUnusedImages();

            // With DownloadVideos on, videos of all pooled posts, not just output posts, go to the
            // global image repository location.
            if (tab.GeneralOptions.DownloadVideos)
            {
                applicationController.VideoIo.SaveOutputVideos(postsFromSources,
                    applicationController.MainController.GlobalOptions.Playback.ImageRepositoryLocation);
            }

            // A missing output folder is only logged; the method then skips all output images and
            // videos, including the global copy that saveGlobalToOutput asks for.
            if (!Directory.Exists(tab.OutputOptions.OutputImageLocation))
            {
                LogManager.Log("TabController",
                    string.Format("Output directory {0} does not exist, output images may not be saved",
                        tab.OutputOptions.OutputImageLocation), LogLevel.Warning);
            }
            else
            {
                //get current output posts.
                List<UserPost> readOnlyOutputPosts = postsManager.GetCopyOfOutput(tab);

                //save only those images to output.
                controller.SaveOutputImages(readOnlyOutputPosts);

                //save those videos to output too.
                applicationController.VideoIo.SaveOutputVideos(readOnlyOutputPosts,
                    tab.OutputOptions.OutputImageLocation);

                //if there was a special user request, update output from global image manager
                if (saveGlobalToOutput)
                {
                    // These two calls run only on an explicit request; SyncFiles passes false.
                    applicationController.ImageIo.TryCreateOutputImages(tab.OutputOptions.OutputImageLocation, tab);
                    applicationController.ImageIo.TryCreateOutputBlankImage(tab.OutputOptions.OutputImageLocation);
                }
            }
        }

        //this method ensures that the output and input are the same as the saved output.xml and saves image to output
        //and clears out extraneous input sources.
        public void SyncFiles(UserTab userTab, UserTabPage view)
        {
            // Input is read and passed through the filter and find-replace step before its
            // accounts, tokens and lists reach the managers; a collection missing from the file
            // becomes an empty list.
            var inputPosts = new InputPostsPreservable {UserTab = userTab};
            applicationController.FileIo.ReadObject(inputPosts);
            FilterAndFindReplace(inputPosts);
            accountManager.AddAccounts(userTab, inputPosts.Accounts ?? new List<Account>());
            searchTokenManager.AddTokens(userTab, inputPosts.SearchTokens ?? new List<SearchToken>());
            List<UserList> inputPostsUserLists = inputPosts.UserLists ?? new List<UserList>();
            listManager.AddLists(userTab, inputPostsUserLists);
            
            // The same lists are also registered with the application-wide account manager, which
            // GetTabListsForAccount reads.
            applicationController.AccountManager.InsertLists(inputPostsUserLists);

            var outputPosts = new OutputPostsPreservable {UserTab = userTab};
            applicationController.FileIo.ReadObject(outputPosts);
            // Output posts from file replace the tab's output entirely; a missing output section
            // leaves the output empty.
            postsManager.ReplaceOutputPosts(userTab, outputPosts.OutputPosts ?? new List<UserPost>());

            // Images are saved only after input and output are loaded, because SaveImages gathers
            // its posts from those managers.
            SaveImages(userTab, view, false);
            view.RefreshViews(false);
        }

        public void TogglePlaybackControls(UserTabPage page)
        {
            UserTab tab = applicationController.UserTabManager.Get(page);

            // For example, scene type Tab0HasOwnSchedule with a ChannelBoxDevice hides the
            // controls even when the global option is on; any other scene type or device leaves
            // the global option in charge.
            bool tab0HasOwnSchedule = tab.OutputOptions.SceneType == SceneType.Tab0HasOwnSchedule &&
                                            deviceManager.Get(tab) is ChannelBoxDevice;

            bool showControls = applicationController.MainController.GlobalOptions.Playback.ShowPlaybackControls &&
                                !tab0HasOwnSchedule;

            page.TogglePlaybackControls(showControls,
                applicationController.MainController.GlobalOptions.Playback.TabLayout);
        }

        /// <summary>
        /// The refresher is removed and events are stopped before any data is torn down. The output
        /// posts are copied before RemoveOutput so that their images and videos can still be
        /// deleted afterwards. The UserTab is looked up first, because UserTabManager.Remove(view)
        /// comes later.
        /// </summary>
        private void RemoveTabInner(object state)
        {
            var view = state as UserTabPage;
            UserTab userTab = applicationController.UserTabManager.Get(view);


            refresherManager.Remove(userTab);
            view.WatchEvents = false;
            view.Controller.ForceStopPlayback();
            view.Controller.ClearImages();
            List<UserPost> outputPosts = postsManager.GetCopyOfOutput(userTab);
            deviceManager.Remove(userTab);
            blacklistManager.Remove(userTab);
            postsManager.RemoveInput(userTab);
            postsManager.RemoveOutput(userTab);
            listManager.Remove(userTab);

            view.Controller.RemoveOutputImages(outputPosts);
            applicationController.VideoIo.DeleteOutputVideos(userTab, outputPosts);
            applicationController.OutputImageManager.Remove(userTab);
            applicationController.UserTabManager.Remove(view);
            searchTokenManager.Remove(userTab);
            accountManager.Remove(userTab);
            // Saves once every manager has dropped the tab.
            applicationController.SaveApplicationData();

            // Forces a full garbage collection after the tab's images and posts have been
            // released.
            GC.Collect();
        }
    }
}
