/*
 * Receives progress as current out of total, then a final success flag.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io {
  public interface IProgressListener {
    void Update(int current, int total);
    void Finish(bool success);
  }
}
