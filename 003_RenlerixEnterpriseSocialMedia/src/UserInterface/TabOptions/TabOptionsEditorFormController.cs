using System;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    /// <summary>
    /// Opens the options dialog on a clone of one tab and, on OK, copies the clone into the tab,
    /// renames, refreshes and saves it.
    /// </summary>
    public class TabOptionsEditorFormController : IDisposable
    {
        private readonly ApplicationController applicationController;
        private readonly UserTabPageController pageController;
        private readonly OptionsEditorForm view;

        public TabOptionsEditorFormController(ApplicationController applicationController, UserTabPageController pageController)
        {
            this.applicationController = applicationController;
            this.pageController = pageController;

            view = new OptionsEditorForm
                       {
                           Height = 590,
                           Width = 710,
                           Font = ApplicationFont.Font
                       };
        }

        /// <summary>
        /// Set by the editor pages when the tab's posts must be fetched again; reset whenever the
        /// dialog opens.
        /// </summary>
        public static bool NeedsRefreshing { get; set; }

        /// <summary>
        /// Raised after OK with the tab's GeneralOptions as the sender, so the page can update its
        /// refresh controls.
        /// </summary>
        public event EventHandler RefreshControlsChanged = delegate { };

        public void ShowOptionsDialog(UserTab tab)
        {
            // The pages edit a clone; Cancel leaves the tab untouched.
            var clone = tab.CloneThroughXml();
            var list = new TabOptionsList(clone);

            view.InitializeOptions(list);
            view.InjectController(applicationController);

            // The output and playback pages keep each other's scene type in step.
            var output = view.GetEditor<OutputOptionsControl>();
            var playback = view.GetEditor<PlaybackOptionsControl>();
            if (playback != null)
            {
                output.SceneTypeChangedEvent += playback.OnSceneTypeChanged;
                playback.SceneTypeChangedEvent += output.SceneTypeChanged;
            }

            view.OptionsList = list;
            NeedsRefreshing = false;

            if (view.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            ApplyChanges(tab, clone);
        }

        public void Dispose()
        {
            view.Dispose();
        }

        private void ApplyChanges(UserTab tab, UserTab clone)
        {
            var tabManager = applicationController.UserTabManager;
            var originalUsername = tab.GeneralOptions.Username;

            tab.CopyPropertiesFrom(clone);

            // Other tabs that hand playback over to this one follow a rename.
            if (!originalUsername.Equals(tab.GeneralOptions.Username))
            {
                tabManager.UpdateTabNameReferences(originalUsername, tab.GeneralOptions.Username);
            }

            tabManager.UpdateTab(tab, NeedsRefreshing);
            NeedsRefreshing = false;

            applicationController.ImportDeviceFor(tab);
            applicationController.TabController.TogglePlaybackControls(pageController.View);

            RefreshControlsChanged(tab.GeneralOptions, EventArgs.Empty);

            applicationController.SaveApplicationInformationData();
        }
    }
}
