/*
 * Reads data into an IPreservable object and writes it out again.
 */
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io {
  public interface IObjectPreserver {
    void ReadObject(IPreservable obj);
    void WriteObject(IPreservable obj);
  }
}
