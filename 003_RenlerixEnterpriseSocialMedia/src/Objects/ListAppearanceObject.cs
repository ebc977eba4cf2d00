/*
 * Colours and font for one kind of list, with factory defaults for each AppearanceType. A new
 * instance starts from the application font and the system window colours. GetDefaultFor overrides
 * the colours for the highlighted list kinds and builds a fresh object on each call, so callers
 * can change the result freely.
 */
using System.Drawing;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class ListAppearanceObject
    {
        public ListAppearanceObject()
        {
            Font = ApplicationFont.Font;
            TextColor = SystemColors.WindowText;
            BackColor = SystemColors.Window;
        }

        public AppearanceType AppearanceType { get; set; }

        public Color BackColor { get; set; }

        public Font Font { get; set; }

        public Color TextColor { get; set; }

        /// <summary>
        /// ModMessages use the system Info and InfoText colours, LastToAir uses white on green, and
        /// Cued uses black on yellow. Input, Output and Tab keep the constructor's window colours
        /// and only record their type.
        /// </summary>
        public static ListAppearanceObject GetDefaultFor(AppearanceType type)
        {
            switch (type)
            {
                case AppearanceType.ModMessages:
                    return new ListAppearanceObject
                           {
                               BackColor = SystemColors.Info,
                               TextColor = SystemColors.InfoText,
                               AppearanceType = AppearanceType.ModMessages
                           };
                case AppearanceType.LastToAir:
                    return new ListAppearanceObject
                           {
                               BackColor = Color.Green,
                               TextColor = Color.White,
                               AppearanceType = AppearanceType.LastToAir
                           };
                case AppearanceType.Cued:
                    return new ListAppearanceObject
                           {
                               BackColor = Color.Yellow,
                               TextColor = Color.Black,
                               AppearanceType = AppearanceType.Cued
                           };
                case AppearanceType.Input:
                    return new ListAppearanceObject {AppearanceType = AppearanceType.Input};

                case AppearanceType.Output:
                    return new ListAppearanceObject {AppearanceType = AppearanceType.Output};

                case AppearanceType.Tab:
                    return new ListAppearanceObject {AppearanceType = AppearanceType.Tab};
                // Any other value gets the window colours, and its AppearanceType is left at the
                // enum's default value.
                default:
                    return new ListAppearanceObject();
            }
        }
    }
}
