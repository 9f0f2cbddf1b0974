/*
 * Forwards each lookup unchanged to the injected provider, so the name, URI and name-list queries
 * return its results and pass on its exceptions. A null provider is rejected at construction.
 */
namespace CYLATRO.Infrastructure.Navigation
{
    /// <summary>
    /// The navigation target lookups of the program, answered by the provider the modules fill.
    /// </summary>
    public class NavigationTargetService : INavigationTargetService
    {
        private readonly INavigationTargetProvider _provider;

        public NavigationTargetService(INavigationTargetProvider provider)
        {
            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
        }

        public INavigationTarget GetNavigationTargetByName(string name) => _provider.GetNavigationTargetByName(name);

        public INavigationTarget GetNavigationTargetByUri(Uri requestUri) => _provider.GetNavigationTargetByUri(requestUri);

        public IList<string> GetNavigationTargetNames() => _provider.GetNavigationTargetNames();

        /// <summary>
        /// The service takes ownership of the provider: a provider that implements IDisposable is
        /// disposed here, even if it is shared elsewhere.
        /// </summary>
        public void Dispose()
        {
            (_provider as IDisposable)?.Dispose();
        }
    }
}
