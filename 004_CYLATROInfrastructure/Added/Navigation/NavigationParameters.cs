namespace CYLATRO.Infrastructure.Navigation
{
    /// <summary>
    /// Named values handed to a navigation target.
    /// </summary>
    public class NavigationParameters : Dictionary<string, object>
    {
    }
}
