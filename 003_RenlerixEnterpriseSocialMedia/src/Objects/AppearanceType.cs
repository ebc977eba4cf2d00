/*
 * Appearance categories, from Input and Output through cued and tab entries.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects {
  public enum AppearanceType {
    Input,
    Output,
    ModMessages,
    LastToAir,
    Cued,
    Tab,
  }
}
