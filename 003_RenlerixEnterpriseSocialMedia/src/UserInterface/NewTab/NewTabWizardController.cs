/*
 * Builds each option editor once, wraps it with a preparation callback and hands the ordered list
 * to NewTabWizardForm. ShowDialog gathers defaults from the application controller, runs every
 * page's callback, shows the form modally and, on OK, reads each editor's Options into a
 * NewTabResult. The licence check in the constructor makes exactly one of playback and quaveZa
 * non-null, and ShowDialog branches on that. Dispose disposes the form, and the editors go with it
 * as its child controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Playback.QuaveZa;
using Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.NewTab
{
    /// <summary>
    /// Runs the new-tab wizard over the tab option editors: general, input, output, then playback,
    /// or QuaveZa under a QuaveZa licence. Each page starts from default options.
    /// </summary>
    public class NewTabWizardController : IDisposable
    {
        private readonly ApplicationController applicationController;
        private readonly GeneralOptionsControl general;
        private readonly InputOptionsControl input;
        private readonly OutputOptionsControl output;
        private readonly PlaybackOptionsControl playback;
        private readonly QuaveZaOptionsControl quaveZa;
        /// <summary>
        /// List order is the order of the wizard steps and of the bread crumbs.
        /// </summary>
        private readonly IList<INewTabWizardPage> pages;
        private readonly NewTabWizardForm view;

        public NewTabWizardController(ApplicationController applicationController)
        {
            this.applicationController = applicationController;

            general = new GeneralOptionsControl();
            input = new InputOptionsControl();
            output = new OutputOptionsControl();

            pages = new List<INewTabWizardPage>
                        {
                            new NewTabWizardPage(general, PrepareGeneral),
                            new NewTabWizardPage(input, PrepareInput),
                            new NewTabWizardPage(output, PrepareOutput)
                        };

            // The licence is read once here, so the page set is fixed for this controller's
            // lifetime.
            if (LicenseManager.Instance.IsQuaveZaLicense)
            {
                quaveZa = new QuaveZaOptionsControl();
                // Unlike the other callbacks, this one uses neither the default data nor the
                // controller.
                pages.Add(new NewTabWizardPage(quaveZa, (data, controller) => quaveZa.PrepareForDefaultOptions()));
            }
            else
            {
                playback = new PlaybackOptionsControl();
                pages.Add(new NewTabWizardPage(playback, PreparePlayback));
                // The output and playback pages keep each other's scene type in step.
                output.SceneTypeChangedEvent += playback.OnSceneTypeChanged;
                playback.SceneTypeChangedEvent += output.SceneTypeChanged;
            }

            // The form is built once. Each ShowDialog call re-prepares the same pages before
            // showing it again.
            view = new NewTabWizardForm(pages);
        }

        /// <summary>
        /// The tab is named by UserTabManager.GetNextTabName and placed in its default working
        /// directory until the user changes them.
        /// </summary>
        public NewTabResult ShowDialog()
        {
            // Taken first because the default working directory below is derived from the tab
            // name.
            var tabName = applicationController.UserTabManager.GetNextTabName();
            var playbackDefaults = applicationController.MainController.GlobalOptions.Playback;
            var data = new NewTabDefaultData
                           {
                               TabName = tabName,
                               WorkingDirectory = applicationController.FileIo.GetDefaultWorkingDirectory(tabName, false),
                               OutputImageLocation = playbackDefaults.OutputImageLocation,
                               DefaultImageOptions = playbackDefaults
                           };

            foreach (var page in pages)
            {
                // Every page is prepared up front in list order, so pages never shown still return
                // default options.
                page.PrepareForDefault(data, applicationController);
            }

            // Created is true only for OK, which only the Finish button sets. Cancel or closing
            // the window gives any other result.
            var result = new NewTabResult {Created = view.ShowDialog() == DialogResult.OK};

            if (!result.Created)
            {
                // On cancel, the options and the device in the result stay unset.
                return result;
            }

            // The casts rely on each editor's Options returning its own options type.
            result.GeneralOptions = (GeneralOptions)general.Options;
            result.InputOptions = (InputOptions)input.Options;
            result.OutputOptions = (OutputOptions)output.Options;

            if (playback != null)
            {
                result.PlaybackOptions = (PlaybackOptions)playback.Options;
                // A fresh QuaveZaOptions keeps both options properties non-null whichever branch
                // runs.
                result.QuaveZaOptions = new QuaveZaOptions();
                result.Device = result.PlaybackOptions.Device;
            }
            else
            {
                result.PlaybackOptions = new PlaybackOptions();
                result.QuaveZaOptions = (QuaveZaOptions)quaveZa.Options;
                // The device is built from the connection details entered on the QuaveZa page.
                result.Device = new QuaveZaDevice(result.QuaveZaOptions.ConnectionInformation);
            }

            return result;
        }

        public void Dispose()
        {
            view.Dispose();
        }

        /// <summary>
        /// A new tab skips the existing-tab lookup (AddNewTab asks about that), and its folder
        /// follows its name until the folder is chosen by hand.
        /// </summary>
        private void PrepareGeneral(NewTabDefaultData data, ApplicationController controller)
        {
            general.InjectController(controller);
            general.PrepareForDefaultOptions();
            // The chained assignment sets both flags to true.
            general.NewTab = general.AutoRename = true;
            // The tab name doubles as the initial Username.
            general.Username = data.TabName;
            general.FolderLocation = data.WorkingDirectory;
        }

        /// <summary>
        /// Assigning fresh options (rather than PrepareForDefaultOptions) also fills the account
        /// and search views and hooks their handlers.
        /// </summary>
        private void PrepareInput(NewTabDefaultData data, ApplicationController controller)
        {
            input.InjectController(controller);
            // A new InputOptions each time, so a second ShowDialog starts from empty input
            // settings.
            input.Options = new InputOptions();
        }

        private void PrepareOutput(NewTabDefaultData data, ApplicationController controller)
        {
            // The reset runs first and the global playback defaults are applied on top, so the
            // reset can't replace them.
            output.PrepareForDefaultOptions();
            output.OutputImageLocation = data.OutputImageLocation;
            output.SetOptions(data.DefaultImageOptions);
        }

        private void PreparePlayback(NewTabDefaultData data, ApplicationController controller)
        {
            // The controller is injected before the reset, as in PrepareGeneral.
            playback.InjectController(controller);
            playback.PrepareForDefaultOptions();
        }
    }
}
