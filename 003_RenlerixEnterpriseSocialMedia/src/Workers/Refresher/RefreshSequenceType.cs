/*
 * Refresh sequences: full or partial on load, partial, or new tab.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher
{
  public enum RefreshSequenceType {
    FullOnLoad,
    PartialOnLoad,
    Partial,
    NewTab
  }
}
