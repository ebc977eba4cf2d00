/*
 * Parses one line of Twitter data into a sequence of posts.
 */
using Renlerix.Enterprise.SocialMedia.Objects;
using System.Collections.Generic;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser {
  public interface ITwitterParser {
    IEnumerable<UserPost> Parse(string line);
  }
}
