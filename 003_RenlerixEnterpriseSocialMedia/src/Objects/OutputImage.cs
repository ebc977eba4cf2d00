namespace Renlerix.Enterprise.SocialMedia.Objects
{
    /// <summary>
    /// An image written to a tab's output folder, with the size it had when it was loaded. Two
    /// output images are equal when their locations are.
    /// </summary>
    public class OutputImage
    {
        public string ImageLocation { get; set; }

        public int OriginalWidth { get; set; }

        public int OriginalHeight { get; set; }

        public bool Resizable { get; set; }

        public bool PostImage { get; set; }

        public bool Equals(OutputImage other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(other.ImageLocation, ImageLocation);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as OutputImage);
        }

        public override int GetHashCode()
        {
            return ImageLocation == null ? 0 : ImageLocation.GetHashCode();
        }
    }
}
