/*
 * Immutable outcome of a navigation: the URI and state, plus either the created target or the
 * error. Target and error default to null when not given.
 */
namespace CYLATRO.Infrastructure.Navigation
{
    /// <summary>
    /// Outcome of one <see cref="INavigator.Navigate"/> call.
    /// </summary>
    public class NavigationResult
    {
        public NavigationResult(Uri uri, NavigationState state, INavigationTarget target = null, Exception error = null)
        {
            Uri = uri;
            State = state;
            Target = target;
            Error = error;
        }

        public Uri Uri { get; }

        public NavigationState State { get; }

        public INavigationTarget Target { get; }

        public Exception Error { get; }
    }
}
