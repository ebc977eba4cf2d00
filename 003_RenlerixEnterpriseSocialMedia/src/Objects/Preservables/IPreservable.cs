namespace Renlerix.Enterprise.SocialMedia.Objects.Preservables
{
    /// <summary>
    /// Marks an object that an IObjectPreserver saves and loads.
    /// </summary>
    public interface IPreservable
    {
    }
}
