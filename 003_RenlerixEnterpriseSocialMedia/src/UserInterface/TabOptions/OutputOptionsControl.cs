using System.Windows.Forms;
using Renlerix.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.Infrastructure.UserInterface.ListViewEditor;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Common.Settings.Instances;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    public partial class OutputOptionsControl : UserControl, IOptionsEditor
    {










    }
}
