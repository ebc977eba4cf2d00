using System;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.NewTab
{
    /// <summary>
    /// A wizard page around one options editor; its name and image are those of the options the
    /// editor holds, and seeding is left to the given action.
    /// </summary>
    public class NewTabWizardPage : INewTabWizardPage
    {
        private readonly Action<NewTabDefaultData, ApplicationController> prepare;

        public NewTabWizardPage(IOptionsEditor pageControl, Action<NewTabDefaultData, ApplicationController> prepare)
        {
            PageControl = pageControl;
            this.prepare = prepare;
        }

        public string PageName
        {
            get { return PageControl.Options.Name; }
        }

        public Image PageImage
        {
            get { return PageControl.Options.Image; }
        }

        public IOptionsEditor PageControl { get; private set; }

        public void PrepareForDefault(NewTabDefaultData data, ApplicationController applicationController)
        {
            prepare(data, applicationController);
        }
    }
}
