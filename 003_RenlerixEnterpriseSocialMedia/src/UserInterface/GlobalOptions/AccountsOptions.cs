/*
 * Describes the accounts page of the options dialog by giving its title, its icon image from the
 * resources, and AccountsOptionsControl as the editor type to create for it.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class AccountsOptions : IOptions
    {
        public string Name
        {
            get { return Resources.AccountsTitle; }
        }

        public System.Drawing.Image Image
        {
            get { return Resources.id_card_24; }
        }

        public Type EditorType
        {
            get { return typeof (AccountsOptionsControl); }
        }
    }
}
