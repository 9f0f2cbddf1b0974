namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// VCS-Lite oder VCS Data API
    /// </summary>
    public class VcsEntity : VcsEntityBase
    {
    }
}
