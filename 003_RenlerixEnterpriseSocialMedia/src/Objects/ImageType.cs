/*
 * Image choices: the original image, the application default, none or another image.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects {
  public enum ImageType {
    Original,
    ApplicationDefault,
    None,
    Other,
  }
}
