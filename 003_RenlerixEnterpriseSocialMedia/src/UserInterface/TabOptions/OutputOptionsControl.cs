using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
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
