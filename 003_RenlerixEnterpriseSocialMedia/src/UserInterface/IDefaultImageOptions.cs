/*
 * Settings for a default image: size, ratio and original-size flags, the file location, and
 * whether to use it.
 */
namespace Renlerix.Enterprise.SocialMedia.UserInterface {
  public interface IDefaultImageOptions {
    int ImageWidth { get; set; }
    int ImageHeight { get; set; }
    bool MaintainRatio { get; set; }
    bool MaintainOriginalSize { get; set; }
    string DefaultImageLocation { get; set; }
    bool UseDefaultImage { get; set; }
  }
}
