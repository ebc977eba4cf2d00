/*
 * Playback list that counts one play for each post added to it. When cleared with auto-move on, it
 * first hands posts played often enough back to the controller's input, then empties itself.
 */
using System.Collections.Generic;
using System.Linq;
using Renlerix.Enterprise.SocialMedia.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class LastToAirCollection : PlaybackPostsCollection
    {
        public LastToAirCollection(UserTabPageController controller) : base(controller)
        {
        }

        public override void Clear(bool skipWrite = false)
        {
            if (Controller.AutoMovePlayed)
            {
                // With AutoMovePlayedCount 3, a post at PlayCount 3 is moved back to input, while
                // one at 2 is just dropped by the clear.
                var fullPlaybackPosts = InnerList.Where(i => i.PlayCount >= Controller.AutoMovePlayedCount).ToList();

                if(fullPlaybackPosts.Count>0)
                    Controller.MoveToInput(fullPlaybackPosts);
            }

            base.Clear(skipWrite);
        }

        /// <summary>
        /// Replaces oldPost at its own position and then persists; it does nothing if oldPost is
        /// absent. Matching uses the posts' Equals, which compares Id and PostType.
        /// </summary>
        public void Swap(UserPost oldPost, UserPost newPost)
        {
            if (!Contains(oldPost))
                return;

            var oldIndex = InnerList.IndexOf(oldPost);

            InnerList.Remove(oldPost);
            InnerList.Insert(oldIndex, newPost);

            Controller.WritePlaybackPosts();
        }

        /// <summary>
        /// Overrides the base Add, so SetPosts raises PlayCount once for each post it loads into
        /// this list.
        /// </summary>
        protected override void Add(UserPost userPost)
        {
            base.Add(userPost);

            userPost.IncrementPlayCount();
        }
    }
}
