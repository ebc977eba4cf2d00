/*
 * Contract for one stage of a license check, plus the license kinds.
 */
namespace Renlerix.Enterprise.SocialMedia.Licensing {
  public interface ILicenseStage {
    bool Validate();
  }

  public enum LicenseType {
    Full,
    QuaveZa,
    FullTrial,
    None
  }
}
