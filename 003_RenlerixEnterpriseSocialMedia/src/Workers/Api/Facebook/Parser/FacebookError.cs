/*
 * Error object of a Graph API error response; the -1 codes and empty strings remain when the JSON
 * leaves those fields out.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookError
    {
        public FacebookError()
        {
            Message = string.Empty;
            Type = string.Empty;
            Code = -1;
            Error_SubCode = -1;
        }

        public int Code { get; set; }
        public int Error_SubCode { get; set; }
        public string Message { get; set; }
        public string Type { get; set; }
    }
}
