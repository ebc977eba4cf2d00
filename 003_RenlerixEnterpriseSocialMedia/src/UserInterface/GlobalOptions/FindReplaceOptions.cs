/*
 * Carries the find-and-replace pairs for the global options, plus the title, icon and editor type
 * (FindReplaceOptionsControl) that present them.
 */
using System.Collections.Generic;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class FindReplaceOptions : IOptions
    {
        #region Constructors

        public FindReplaceOptions()
        {
            // Pairs starts as an empty list rather than null, so callers can add to it or iterate
            // it without a check.
            Pairs = new List<FindReplacePair>();
        }

        #endregion

        #region Properties

        public IList<FindReplacePair> Pairs { get; set; }
        public string Name
        {
            get { return Resources.FindReplaceTitle; }
        }

        public Image Image
        {
            get
            {
                return Resources.find_text_24;
            }
        }

        public System.Type EditorType
        {
            get { return typeof(FindReplaceOptionsControl); }
        }

        #endregion
    }
}
