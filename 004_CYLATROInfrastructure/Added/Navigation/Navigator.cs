namespace CYLATRO.Infrastructure.Navigation
{
    /// <summary>
    /// Creates the target of a URI through the navigation target service and makes it current;
    /// the view host shows it on <see cref="NavigationTargetChanged"/>. An unknown target leaves the
    /// current one and reports <see cref="NavigationState.NavigationFailed"/>.
    /// </summary>
    public class Navigator : INavigator
    {
        private readonly INavigationTargetService _navigationTargetService;

        public Navigator(INavigationTargetService navigationTargetService)
        {
            _navigationTargetService = navigationTargetService ?? throw new ArgumentNullException(nameof(navigationTargetService));
        }

        public INavigationTarget CurrentTarget { get; private set; }

        public event EventHandler<NavigationTargetChangedEventArgs> NavigationTargetChanged;

        public void Navigate(Uri uri, NavigationParameters parameters, Action<NavigationResult> callback)
        {
            if (uri is null)
                throw new ArgumentNullException(nameof(uri));

            INavigationTarget target;
            try
            {
                target = _navigationTargetService.GetNavigationTargetByUri(uri);
            }
            catch (NavigationTargetNotFoundException e)
            {
                callback?.Invoke(new NavigationResult(uri, NavigationState.NavigationFailed, error: e));
                return;
            }

            var oldTarget = CurrentTarget;
            CurrentTarget = target;
            NavigationTargetChanged?.Invoke(this, new NavigationTargetChangedEventArgs(oldTarget, target));
            callback?.Invoke(new NavigationResult(uri, NavigationState.NavigationSuccessful, target));
        }
    }
}
