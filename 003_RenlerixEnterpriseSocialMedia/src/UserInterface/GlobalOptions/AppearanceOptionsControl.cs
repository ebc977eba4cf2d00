/*
 * Edits an AppearanceOptions instance through six child controls: two list controls for input and
 * output, three item controls for moderator messages, last-to-air and cued posts, and a font
 * control for tabs. Assigning Options stores the object and pushes its values into the child
 * controls. After that, change events from the children write new values straight back into the
 * same options object. Appearance and font-size changes also set
 * GlobalOptionsEditorFormController.CompleteRefresh, while line-count changes only update the
 * stored count. The handlers assume Options has been assigned before any child raises an event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using MivaTro.Enterprise.Infrastructure.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public partial class AppearanceOptionsControl : UserControl, IOptionsEditor
    {
        #region Fields

        private AppearanceOptions options;

        #endregion

        #region Constructors

        /// <summary>
        /// This runs after InitializeComponent because the child controls exist only from then on.
        /// The ObjectName values set here replace the generic names the designer gave, and the
        /// FontSizeChanged and LineCountChanged subscriptions are added here because the designer
        /// wires only the appearance events.
        /// </summary>
        public AppearanceOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            inputAppearance.ObjectName = Resources.InputListText;
            inputAppearance.FontSizeChanged += FontSizeChanged;
            outputAppearance.ObjectName = Resources.OutputListText;
            outputAppearance.FontSizeChanged += FontSizeChanged;
            inputAppearance.LineCountChanged += InputAppearanceLineCountChanged;
            outputAppearance.LineCountChanged += OutputAppearanceLineCountChanged;
            modMessageAppearance.ObjectName = Resources.ModeratorMessages;
            lastToAirAppearance.ObjectName = Resources.OnAirPosts;
            cueAppearance.ObjectName = Resources.CuedPosts;
            tabAppearance.ObjectName = Resources.TabFont;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A value of any other type, including null, is ignored, so the previous options and
        /// control state stay in place.
        /// </summary>
        public IOptions Options
        {
            get { return options; }
            set
            {
                if (value is AppearanceOptions)
                {
                    options = value as AppearanceOptions;
                    UpdateControls();
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The sender is the edited ListAppearanceObject, not the child control. It replaces the
        /// cued appearance and flags the dialog for a complete refresh.
        /// </summary>
        void CueAppearanceChangedHandler(object sender, EventArgs e)
        {
            options.CuedAppearance = (ListAppearanceObject)sender;
            GlobalOptionsEditorFormController.CompleteRefresh = true;
        }

        /// <summary>
        /// Both list controls share this handler. It records nothing in options and only requests a
        /// complete refresh.
        /// </summary>
        void FontSizeChanged(object sender, EventArgs e)
        {
            GlobalOptionsEditorFormController.CompleteRefresh = true;
        }

        void InputAppearanceChanged(object sender, EventArgs e)
        {
            options.InputAppearance = (ListAppearanceObject)sender;
            GlobalOptionsEditorFormController.CompleteRefresh = true;
        }

        /// <summary>
        /// Reads the new count from the control rather than from sender, and does not set
        /// CompleteRefresh.
        /// </summary>
        void InputAppearanceLineCountChanged(object sender, EventArgs e)
        {
            options.InputLineCount = inputAppearance.LineCount;
        }

        void LastToAirAppearanceChangedHandler(object sender, EventArgs e)
        {
            options.LastToAirAppearance = (ListAppearanceObject)sender;
            GlobalOptionsEditorFormController.CompleteRefresh = true;
        }

        void ModMessageAppearanceChangedHandler(object sender, EventArgs e)
        {
            options.ModMessagesAppearance = (ListAppearanceObject)sender;
            GlobalOptionsEditorFormController.CompleteRefresh = true;
        }

        private void OutputAppearanceChanged(object sender, EventArgs e)
        {
            options.OutputAppearance = (ListAppearanceObject)sender;
            GlobalOptionsEditorFormController.CompleteRefresh = true;
        }

        void OutputAppearanceLineCountChanged(object sender, EventArgs e)
        {
            options.OutputLineCount = outputAppearance.LineCount;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies every setting except AlwaysOnTop and SuppressResetWarning into the child
        /// controls, since neither flag has a control on this page.
        /// </summary>
        private void UpdateControls()
        {
            inputAppearance.AppearanceObject = options.InputAppearance;
            inputAppearance.LineCount = options.InputLineCount;
            outputAppearance.AppearanceObject = options.OutputAppearance;
            outputAppearance.LineCount = options.OutputLineCount;
            modMessageAppearance.AppearanceObject = options.ModMessagesAppearance;
            lastToAirAppearance.AppearanceObject = options.LastToAirAppearance;
            cueAppearance.AppearanceObject = options.CuedAppearance;
            tabAppearance.AppearanceObject = options.TabAppearance;
        }

        #endregion
    }
}
