/*
 * Configures ChildAccountCreatorBase for Twitter lists. It declares TwitterAccount as the parent
 * source type, TwitterList as its own source type and filter, and TwitterListNameDialog as the
 * dialog it shows.
 */
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class TwitterListCreator : ChildAccountCreatorBase
    {
        public TwitterListCreator(ApplicationController applicationController, ApiController apiController, AccountController accountController) : 
            base(applicationController, apiController, accountController)
        {
        }

        /// <summary>
        /// This mirrors FacebookPageCreator, and only the values returned by the four overrides
        /// differ.
        /// </summary>
        protected override SocialMediaDataSourceType ParentSocialMediaType
        {
            get { return SocialMediaDataSourceType.TwitterAccount; }
        }

        protected override SocialMediaDataSourceType SocialMediaType
        {
            get { return SocialMediaDataSourceType.TwitterList; }
        }

        protected override FilterType FilterType
        {
            get { return FilterType.TwitterList; }
        }


        protected override IAuthDialog GetAuthDialog()
        {
            return new TwitterListNameDialog();
        }
    }
}
