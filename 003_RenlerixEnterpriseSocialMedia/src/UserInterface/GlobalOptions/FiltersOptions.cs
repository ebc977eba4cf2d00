/*
 * Carries the list of filter words for the global options, together with the title, icon and
 * editor type (FiltersOptionsControl) that present it.
 */
using System.Collections.Generic;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class FiltersOptions : IOptions
    {
        #region Constructors

        public FiltersOptions()
        {
            // Words starts as an empty list, so an editor can add to it or enumerate it at once
            // without a null check.
            Words = new List<FilterWord>();
        }

        #endregion

        #region Properties

        public IList<FilterWord> Words { get; set; }
        public string Name
        {
            get { return Resources.FilterTitle; }
        }

        public Image Image
        {
            get { return Resources.filter_24; }
        }

        public System.Type EditorType
        {
            get { return typeof(FiltersOptionsControl); }
        }

        #endregion
    }
}
