using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.Common.Helpers
{
    public static class CustomExtensions
    {
        /// <summary>
        /// The row height of a details view follows its small image list; setting the list again
        /// makes the view take a new image size, then every row is redrawn.
        /// </summary>
        public static void CompleteRefresh(this DoubleBufferedListView listView)
        {
            ImageList imageList = listView.SmallImageList;
            listView.BeginUpdate();
            listView.SmallImageList = null;
            listView.SmallImageList = imageList;
            listView.EndUpdate();
            listView.Refresh();
        }

        public static string ToCharacterCountText(this int count)
        {
            return string.Format(count == 1 ? Resources.CharacterCountFormat : Resources.CharactersCountFormat, count);
        }

        public static string ToPlayCountText(this int count)
        {
            return string.Format(count == 1 ? Resources.PlayCountFormat : Resources.PlaysCountFormat, count);
        }
    }
}
