/*
 * Writes a tab's posts out in two formats: XML and plain text.
 */
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io {
  public interface IOutputWriter {
    void WriteToXml(IEnumerable<UserPost> posts, UserTab tab);
    void WriteToTxt(IEnumerable<UserPost> posts, UserTab tab);
  }
}
