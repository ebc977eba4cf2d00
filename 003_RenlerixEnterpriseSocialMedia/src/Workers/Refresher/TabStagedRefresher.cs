/*
 * Runs a tab refresh as a fixed list of stages on a new thread. The four stage sequences are built
 * once in the constructor and stored by RefreshSequenceType. Refresh starts a thread that looks up
 * the sequence for info.RefreshSequenceType and runs it with that info. The same stage instances
 * are shared by all sequences and all refresh threads. Stages hand data to each other only by
 * changing the page, the managers and the RefreshPageInfo. An unregistered sequence type throws on
 * the worker thread.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher
{
    public class TabStagedRefresher
    {
        private readonly ApplicationController applicationController;
        private readonly SynchronizedDictionary<RefreshSequenceType, RefreshSequence> sequences;
        private readonly TabController tabController;

        public TabStagedRefresher(ApplicationController applicationController,
                                  TabController tabController)
        {
            this.applicationController = applicationController;
            this.tabController = tabController;
            sequences = new SynchronizedDictionary<RefreshSequenceType, RefreshSequence>();

            BuildSequences();
        }

        public void Refresh(RefreshPageInfo info)
        {
            // The info object is passed as the thread start argument. The thread name combines the
            // sequence type with the tab's username.
            ThreadFactory.Create(RefreshWork, String.Format("{0} thread for {1}", info.RefreshSequenceType, info.UserTab.GeneralOptions.Username), true).Start(info);
        }

        private void BuildSequences()
        {
            var startStage = new StartRefreshStage();
            var loadStage = new LoadAccountPostsRefreshStage(applicationController, tabController);
            var populateManagersStage = new PopulateManagersRefreshStage(applicationController, tabController);
            var setDisplayNameStage = new SetDisplayNameRefreshStage();
            var setRefreshTimerStage = new SetRefresherTimerRefreshStage(tabController);
            var setAccountsListsStage = new SetAccountsListsRefreshStage(applicationController);
            var setPostsForAllFiltersStage = new SetPostsForAllFiltersRefreshStage(applicationController);
            var fixOutputIntegrityStage = new FixOutputIntegrityRefreshStage(tabController);
            var addListsToPageStage = new AddListsToPageRefreshStage();
            var removeOldPostsStage = new RemoveOldPostsRefreshStage(applicationController, tabController);
            var directToAirStage = new DirectToAirRefreshStage(applicationController, tabController);
            var selectListStage = new SelectListRefreshStage();
            var finishStage = new FinishRefreshStage();
            var setTabWatcherRefreshStage = new SetTabWatcherRefreshStage();
            var setPostsForFilterRefreshStage = new SetPostsForListRefreshStage(applicationController);
            var setSelectedListRefreshStage = new SetSelectedListRefreshStage(tabController);
            var saveImagesStage = new SaveImagesRefreshStage(tabController);
            var ensureItemVisibilityStage = new EnsureItemVisibilityRefreshStage();

            var fullSequence = new RefreshSequence();
            // Start must come first to lock the page. Finish undoes those flags near the end, and
            // the watcher is turned on only after it.
            fullSequence.AddStages(startStage,
                loadStage,
                setDisplayNameStage,
                setRefreshTimerStage,
                setAccountsListsStage,
                populateManagersStage,
                setPostsForAllFiltersStage,
                fixOutputIntegrityStage,
                addListsToPageStage,
                removeOldPostsStage,
                directToAirStage,
                selectListStage,
                saveImagesStage,
                finishStage,
                setTabWatcherRefreshStage);

            var newSequence = new RefreshSequence();
            // This matches the full sequence except that managers are populated before
            // SetAccountsLists runs.
            newSequence.AddStages(startStage,
                loadStage,
                setDisplayNameStage,
                setRefreshTimerStage,
                populateManagersStage,
                setAccountsListsStage,
                setPostsForAllFiltersStage,
                fixOutputIntegrityStage,
                addListsToPageStage,
                removeOldPostsStage,
                directToAirStage,
                selectListStage,
                saveImagesStage,
                finishStage,
                setTabWatcherRefreshStage);

            var partialSequence = new RefreshSequence();
            // The selected list is resolved before SetPostsForList reads info.SelectedList, which
            // replaces fetching for all filters.
            partialSequence.AddStages(startStage,
                loadStage,
                setDisplayNameStage,
                setRefreshTimerStage,
                setAccountsListsStage,
                populateManagersStage,
                setSelectedListRefreshStage,
                setPostsForFilterRefreshStage,
                fixOutputIntegrityStage,
                addListsToPageStage,
                removeOldPostsStage,
                directToAirStage,
                selectListStage,
                saveImagesStage,
                finishStage,
                setTabWatcherRefreshStage);

            var reducedSequence = new RefreshSequence();
            // The Partial sequence skips the display name, refresher timer, accounts-lists and
            // watcher stages, so a repeated partial refresh creates no new timer.
            // SetPostsForListRefreshStage calls SetAccountsLists itself for this type. It adds the
            // item-visibility step after selection.
            reducedSequence.AddStages(startStage,
                loadStage,
                populateManagersStage,
                setSelectedListRefreshStage,
                setPostsForFilterRefreshStage,
                fixOutputIntegrityStage,
                addListsToPageStage,
                removeOldPostsStage,
                directToAirStage,
                selectListStage,
                ensureItemVisibilityStage,
                saveImagesStage,
                finishStage);

            sequences.Add(RefreshSequenceType.FullOnLoad, fullSequence);
            sequences.Add(RefreshSequenceType.NewTab, newSequence);
            sequences.Add(RefreshSequenceType.PartialOnLoad, partialSequence);
            // PartialOnLoad and Partial are separate keys mapped to different sequences.
            sequences.Add(RefreshSequenceType.Partial, reducedSequence);
        }

        private RefreshSequence GetSequence(RefreshSequenceType sequenceType)
        {
            RefreshSequence sequence;
            if (!sequences.TryGetValue(sequenceType, out sequence))
            {
                throw new ArgumentException(string.Format("Refresh sequence not found for {0}!!!!!!!!!!!", sequenceType));
            }

            return sequence;
        }

        #region Threaded Work

        private void RefreshWork(object o)
        {
            // A start argument that is not a RefreshPageInfo ends the thread without running
            // anything.
            var info = o as RefreshPageInfo;

            if (info == null)
            {
                return;
            }

            var sequence = GetSequence(info.RefreshSequenceType);

            sequence.Run(info);
        }

        #endregion
    }
}
