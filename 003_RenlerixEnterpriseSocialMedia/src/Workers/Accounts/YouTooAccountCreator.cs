/*
 * Reuses all of RssAccountCreator's add and authentication flow for YouToo sources, changing only
 * the filter type, the source type and the dialog. The base reads these members in every method,
 * so duplicate checks, stored tokens and the authenticator are all keyed by YouToo.
 */
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class YouTooAccountCreator : RssAccountCreator
    {
        public YouTooAccountCreator(ApplicationController applicationController, ApiController apiController, AccountController accountController) : 
            base(applicationController, apiController, accountController)
        {
        }

        protected override FilterType FilterType
        {
            get { return FilterType.YouToo; }
        }

        protected override SocialMediaDataSourceType SourceType
        {
            get { return SocialMediaDataSourceType.YouToo; }
        }

        /// <summary>
        /// The YouToo dialog is returned as an RssInformationDialog, so the base AddNewAccount can
        /// read feed info from it unchanged.
        /// </summary>
        protected override RssInformationDialog GetDialog()
        {
            return new YouTooInformationDialog();
        }
    }
}
