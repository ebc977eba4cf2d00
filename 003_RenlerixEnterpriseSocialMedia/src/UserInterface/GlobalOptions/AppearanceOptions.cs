/*
 * Holds the appearance settings for the input and output lists, moderator messages, last-to-air
 * and cued posts and the tab font, plus two window flags, and supplies the title, icon and editor
 * type for this page of the global options. The constructor fills each appearance from
 * ListAppearanceObject.GetDefaultFor and sets both line counts to 2. GetAppearanceFor picks one
 * appearance by AppearanceType, and LoadOptions copies all ten settable values from another
 * instance.
 */
using System;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class AppearanceOptions : IOptions
    {
        #region Constructors

        /// <summary>
        /// Starts each appearance from the default for its own AppearanceType, so no appearance
        /// property is null on a new instance, and both line counts start at 2.
        /// </summary>
        public AppearanceOptions()
        {
            InputAppearance = ListAppearanceObject.GetDefaultFor(AppearanceType.Input);
            OutputAppearance = ListAppearanceObject.GetDefaultFor(AppearanceType.Output);
            OutputLineCount = 2;
            InputLineCount = 2;
            ModMessagesAppearance = ListAppearanceObject.GetDefaultFor(AppearanceType.ModMessages);
            LastToAirAppearance = ListAppearanceObject.GetDefaultFor(AppearanceType.LastToAir);
            CuedAppearance = ListAppearanceObject.GetDefaultFor(AppearanceType.Cued);
            TabAppearance = ListAppearanceObject.GetDefaultFor(AppearanceType.Tab);
            AlwaysOnTop = false;
            SuppressResetWarning = false;
        }

        #endregion
        #region Properties

        public ListAppearanceObject CuedAppearance { get; set; }
        /// <summary>
        /// Names AppearanceOptionsControl as the editor for these settings; that control reads and
        /// writes them through its Options property.
        /// </summary>
        public Type EditorType
        {
            get { return typeof(AppearanceOptionsControl); }
        }
       
        public Image Image
        {
            get { return Resources.window_font_24; }
        }

        public ListAppearanceObject InputAppearance { get; set; }
        public int InputLineCount { get; set; }
        public ListAppearanceObject LastToAirAppearance { get; set; }
        public ListAppearanceObject ModMessagesAppearance { get; set; }
        public ListAppearanceObject TabAppearance { get; set; }
        public bool SuppressResetWarning { get; set; }
        public bool AlwaysOnTop { get; set; }
        public string Name
        {
            get { return Resources.AppearanceTitle; }
        }

        public ListAppearanceObject OutputAppearance { get; set; }
        public int OutputLineCount { get; set; }

        #endregion
        #region Methods

        /// <summary>
        /// Maps an AppearanceType to its property. A value the switch does not match gets a new,
        /// default-constructed ListAppearanceObject instead of an exception, but changes made to
        /// that object are stored nowhere in this instance.
        /// </summary>
        public ListAppearanceObject GetAppearanceFor(AppearanceType type)
        {
            switch (type)
            {
                case AppearanceType.Input:
                    return InputAppearance;
                case AppearanceType.Output:
                    return OutputAppearance;
                case AppearanceType.ModMessages:
                    return ModMessagesAppearance;
                case AppearanceType.LastToAir:
                    return LastToAirAppearance;
                case AppearanceType.Cued:
                    return CuedAppearance;
                case AppearanceType.Tab:
                    return TabAppearance;
            }
            return new ListAppearanceObject();
        }
        
        /// <summary>
        /// Overwrites every setting with the values from options, which must not be null; the
        /// appearance values are assigned directly and are not rebuilt from defaults.
        /// </summary>
        public void LoadOptions(AppearanceOptions options)
        {
            InputAppearance = options.InputAppearance;
            OutputAppearance = options.OutputAppearance;
            OutputLineCount = options.OutputLineCount;
            InputLineCount = options.InputLineCount;
            ModMessagesAppearance = options.ModMessagesAppearance;
            LastToAirAppearance = options.LastToAirAppearance;
            CuedAppearance = options.CuedAppearance;
            TabAppearance = options.TabAppearance;
            AlwaysOnTop = options.AlwaysOnTop;
            SuppressResetWarning = options.SuppressResetWarning;
            // After the copy, the output appearance is given AppearanceType.Output, whatever type
            // the source object carried.
            OutputAppearance.AppearanceType = AppearanceType.Output;
        }

        #endregion
    }
}
