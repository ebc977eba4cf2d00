/*
 * Enumerable list of playback posts that persists itself through the controller. Clear and
 * SetPosts call WritePlaybackPosts after they change the list. SilentSet and the exposed List
 * change it without writing. Clear and Add are virtual, so a derived collection can hook both
 * paths.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Renlerix.Enterprise.SocialMedia.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class PlaybackPostsCollection : IEnumerable<UserPost>
    {
        protected readonly UserTabPageController Controller;

        protected readonly IList<UserPost> InnerList;

        public PlaybackPostsCollection(UserTabPageController controller)
        {
            Controller = controller;
            InnerList = new List<UserPost>();
        }

        public int Count
        {
            get { return InnerList.Count; }
        }

        public IList<UserPost> List
        {
            get { return InnerList; }
        }

        #region IEnumerable<UserPost> Members

        public IEnumerator<UserPost> GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// skipWrite lets a caller make several changes and write only once, as SetPosts does.
        /// </summary>
        public virtual void Clear(bool skipWrite = false)
        {
            InnerList.Clear();

            if (!skipWrite)
                Controller.WritePlaybackPosts();
        }

        public bool Contains(UserPost item)
        {
            return InnerList.Contains(item);
        }

        public void SetPosts(IEnumerable<UserPost> posts)
        {
            // Clear(true) still runs any derived Clear logic, but it holds back the write until
            // every post has been added.
            Clear(true);

            foreach (var post in posts)
                Add(post);

            Controller.WritePlaybackPosts();
        }

        /// <summary>
        /// Bypasses the Clear and Add overrides and skips the write, so no play counts change and
        /// nothing is persisted.
        /// </summary>
        public void SilentSet(IEnumerable<UserPost> posts)
        {
            InnerList.Clear();

            foreach (var post in posts)
                InnerList.Add(post);
        }

        protected virtual void Add(UserPost userPost)
        {
            InnerList.Add(userPost);
        }
    }
}
