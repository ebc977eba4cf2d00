namespace Renlerix.Enterprise.SocialMedia.Common.Authentication
{
    /// <summary>
    /// Asks for the user name of a new account.
    /// </summary>
    public class AccountCredentialsDialog : EntryDialog
    {
        public AccountCredentialsDialog() : base("Add account", "User name of the account:")
        {
        }

        /// <summary>
        /// Returns the user name, or an empty string when cancelled.
        /// </summary>
        public string PromptForCredentials()
        {
            return Prompt(null);
        }
    }
}
