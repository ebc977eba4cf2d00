namespace Renlerix.Enterprise.SocialMedia.Common.Api
{
    /// <summary>
    /// Why a social service refused a request, as read from its error reply.
    /// </summary>
    public enum FailReason
    {
        None,
        UserHasNotAuthorizedApplication,
        SessionDeauthorized,
        SessionExpired,
        APISessionRequired,
        ConfirmedUser,
        DoesntContainPermission,
        Other
    }
}
