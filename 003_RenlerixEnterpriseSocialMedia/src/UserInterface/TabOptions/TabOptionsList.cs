using System.Collections.Generic;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    /// <summary>
    /// The option pages of one tab in display order. A QuaveZa licence shows the QuaveZa page in
    /// place of the playback page.
    /// </summary>
    public class TabOptionsList : IOptionsList
    {
        private readonly IList<IOptions> options;

        public TabOptionsList(UserTab tab)
        {
            options = new List<IOptions>
                          {
                              tab.GeneralOptions,
                              tab.InputOptions,
                              tab.OutputOptions,
                              LicenseManager.Instance.IsQuaveZaLicense ? (IOptions)tab.QuaveZaOptions : tab.PlaybackOptions
                          };
        }

        public string Name
        {
            get { return Resources.TabSettingsTitle; }
        }

        public Icon Icon
        {
            get { return Resources.gearsIcon; }
        }

        public IEnumerable<IOptions> List
        {
            get { return options; }
        }
    }
}
