/*
 * Chooses an edit dialog by the post's runtime type and forwards the edit to it. Both dialogs are
 * created once here and reused for every edit.
 */
using System;
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.EditPosts
{
    public class PostEditorManager
    {
        private readonly IDictionary<Type, IPostEditor> editors;

        public PostEditorManager(ApplicationController applicationController)
        {
            editors = new Dictionary<Type, IPostEditor>
                {
                    { typeof(UserPost), new EditPostDialog(applicationController) }, 
                    { typeof(ModeratorPost), new EditModeratorPostDialog() }
                };
        }

        public EditPostResult EditPost(UserPost post, float fontSize)
        {
            IPostEditor editor;
            // The lookup uses GetType, so only the exact registered types match. Any other type
            // gets a default, unsaved result without a dialog being shown.
            if (editors.TryGetValue(post.GetType(), out editor))
            {
                return editor.EditPost(post, fontSize);
            }

            return new EditPostResult();
        }
    }
}
