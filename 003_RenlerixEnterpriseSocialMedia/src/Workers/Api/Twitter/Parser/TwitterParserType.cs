/*
 * Twitter parser kinds: one for account data and one for search.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
  public enum TwitterParserType {
    Account,
    Search
  }
}
