/*
 * Specializes the child-account flow for Instagram user accounts. The parent type is Instagram, so
 * already authenticated Instagram accounts are offered in the dialog and lend their tokens. New
 * accounts are recorded with the InstagramUser source type and filter.
 */
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class InstagramUserCreator : ChildAccountCreatorBase
    {
        private readonly Api.Instagram.InstagramUserApi _api;

        public InstagramUserCreator(ApplicationController applicationController, Api.ApiController apiController, AccountController accountController) : base(applicationController, apiController, accountController)
        {
            // The direct cast throws if the controller returns some other API object for
            // InstagramUser; this one instance is handed to every dialog this creator opens.
            _api = (Api.Instagram.InstagramUserApi)apiController.GetApi(SocialMediaDataSourceType.InstagramUser);
        }

        protected override SocialMediaDataSourceType ParentSocialMediaType
        {
            get { return SocialMediaDataSourceType.Instagram; }
        }

        protected override SocialMediaDataSourceType SocialMediaType
        {
            get { return SocialMediaDataSourceType.InstagramUser; }
        }

        protected override FilterType FilterType
        {
            get { return FilterType.InstagramUser; }
        }

        protected override IAuthDialog GetAuthDialog()
        {
            return new InstagramUserNameDialog(_api);
        }
    }
}
