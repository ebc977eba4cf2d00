/*
 * A new-tab wizard page with a name, an image and an options editor. PrepareForDefault sets the
 * page up from default data and the controller.
 */
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.NewTab
{
  public interface INewTabWizardPage
  {
    string PageName { get; }
    Image PageImage { get; }
    IOptionsEditor PageControl { get; }
    void PrepareForDefault(NewTabDefaultData data, ApplicationController applicationController);
  }
}
