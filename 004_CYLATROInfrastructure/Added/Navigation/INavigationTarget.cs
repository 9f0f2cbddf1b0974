namespace CYLATRO.Infrastructure.Navigation
{
    /// <summary>
    /// Marks a screen that can be navigated to by its type name (see <see cref="NavigationTargetProvider"/>).
    /// </summary>
    public interface INavigationTarget
    {
    }
}
