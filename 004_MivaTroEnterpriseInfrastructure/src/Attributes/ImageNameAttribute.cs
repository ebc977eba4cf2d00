using System.ComponentModel;

namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// Defines a base attribute that stores an text representing the name of a image.
    /// </summary>
    public class ImageNameAttribute : ValueAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageNameAttribute"/> class.
        /// </summary>
        /// <param name="imageName">The name to store.</param>
        public ImageNameAttribute([Localizable(false)]string imageName)
            : base(imageName)
        {
        }
    }
}
