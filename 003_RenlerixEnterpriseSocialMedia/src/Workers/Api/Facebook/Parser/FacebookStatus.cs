/*
 * One item of a Graph feed as deserialized by JavaScriptSerializer, with property names matching
 * the JSON keys. Every string starts empty and From and Place start non-null, so keys missing from
 * the JSON leave defaults instead of nulls. Created_Time is preferred over Updated_Time when dates
 * are parsed.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookStatus
    {
        public FacebookStatus()
        {
            Id = string.Empty;
            From = new FacebookUser();
            Message = string.Empty;
            Updated_Time = string.Empty;
            Created_Time = string.Empty;
            Type = string.Empty;
            Picture = string.Empty;
            Object_Id = string.Empty;
            ImageUrl = string.Empty;
            Place = new FacebookPlace();
        }

        public string Created_Time { get; set; }
        public FacebookUser From { get; set; }
        public string Id { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Names the photo whose images FacebookMediaFetcher requests when Type is "photo".
        /// </summary>
        public string Object_Id { get; set; }
        public string Picture { get; set; }
        public string Type { get; set; }
        public string Updated_Time { get; set; }
        public string ImageUrl { get; set; }
        public FacebookPlace Place { get; set; }
    }
}
