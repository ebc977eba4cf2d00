/*
 * Two flags reporting the outcome of a post edit; both are false until they are set.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class EditPostResult
    {
        public EditPostResult()
        {
            ToOutput = false;
            Saved = false;
        }

        public bool ToOutput { get; set; }

        public bool Saved { get; set; }
    }
}
