namespace Renlerix.Enterprise.SocialMedia.UserInterface.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    using MivaTro.Enterprise.Infrastructure.Extensions;

    using Renlerix.Enterprise.SocialMedia.Objects;

    public static class EnumerableHelper
    {
        /// <summary>
        /// Any one item picked at random, or the default value when there is none.
        /// </summary>
        public static T RandomOrDefault<T>(this IEnumerable<T> items)
        {
            var list = items.ToList();
            return list.Count == 0 ? default(T) : list[RandomExtensions.Next(list.Count)];
        }

        /// <summary>
        /// True when the post sits at that index; an index outside the list gives false.
        /// </summary>
        public static bool ContainsAt(this List<UserPost> posts, UserPost post, int index)
        {
            return index >= 0 && index < posts.Count && Equals(posts[index], post);
        }
    }
}
