/*
 * Groups a tab's input filters (accounts, user lists and search tokens) for saving, with UserTab
 * excluded from XML.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Preservables
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Renlerix.Enterprise.SocialMedia.Objects.Filters;

    public class InputPostsPreservable : IPreservable
    {
        [XmlIgnore]
        public UserTab UserTab
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor assigns these lists, so they stay null until they are set or
        /// deserialized.
        /// </summary>
        public List<Account> Accounts
        {
            get;
            set;
        }

        public List<UserList> UserLists
        {
            get;
            set;
        }

        public List<SearchToken> SearchTokens
        {
            get;
            set;
        }
    }
}
