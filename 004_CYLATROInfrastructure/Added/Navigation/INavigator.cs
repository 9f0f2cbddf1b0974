namespace CYLATRO.Infrastructure.Navigation
{
    public interface INavigator
    {
        INavigationTarget CurrentTarget { get; }

        event EventHandler<NavigationTargetChangedEventArgs> NavigationTargetChanged;

        /// <summary>
        /// Opens the target named by the URI; the callback gets the result.
        /// </summary>
        void Navigate(Uri uri, NavigationParameters parameters, Action<NavigationResult> callback);
    }
}
