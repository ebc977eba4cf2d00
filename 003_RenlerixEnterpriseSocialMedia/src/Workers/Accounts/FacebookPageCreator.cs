/*
 * Configures ChildAccountCreatorBase for Facebook pages through four overrides: the parent source
 * type, its own source type, the filter type, and the dialog that asks for the page name.
 */
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class FacebookPageCreator : ChildAccountCreatorBase
    {
        public FacebookPageCreator(ApplicationController applicationController, Api.ApiController apiController, AccountController accountController) :
            base(applicationController, apiController, accountController)
        {
        }

        /// <summary>
        /// The parent type is FacebookAccount. TwitterListCreator follows the same pattern with
        /// TwitterAccount as its parent.
        /// </summary>
        protected override SocialMediaDataSourceType ParentSocialMediaType
        {
            get { return SocialMediaDataSourceType.FacebookAccount; }
        }

        protected override SocialMediaDataSourceType SocialMediaType
        {
            get { return SocialMediaDataSourceType.FacebookPage; }
        }

        protected override FilterType FilterType
        {
            get { return FilterType.FacebookPage; }
        }

        protected override IAuthDialog GetAuthDialog()
        {
            return new FacebookPageNameDialog();
        }
    }
}
