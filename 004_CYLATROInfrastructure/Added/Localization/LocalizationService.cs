/*
 * Keeps a lock-guarded list of providers and answers a key with the first non-null text found by
 * walking the list from its end, so a provider added later overrides earlier ones for the same
 * key. Providers are added one at a time or by scanning an assembly. The language is the UI
 * culture, which ResourceLocalizationProvider reads at each lookup.
 */
using System.Globalization;
using SystemInterface.Reflection;

namespace CYLATRO.Infrastructure.Localization
{
    /// <summary>
    /// Looks a key up in the added providers, the most recently added first.
    /// </summary>
    internal sealed class LocalizationService : ILocalizationService
    {
        /// <summary>
        /// List order is precedence; duplicates are allowed, and Remove takes out only the first
        /// occurrence.
        /// </summary>
        private readonly List<ILocalizationProvider> _providers = new();
        private readonly object _lock = new();

        public CultureInfo CurrentLanguage
        {
            get => CultureInfo.CurrentUICulture;
            set => CultureInfo.CurrentUICulture = value;
        }

        /// <summary>
        /// Adds every provider type of the assembly that can be created without arguments.
        /// </summary>
        public void AddLocalizationProviderFromAssembly(IAssembly assembly)
        {
            // GetConstructor with Type.EmptyTypes finds only public parameterless constructors;
            // interfaces count as abstract and are skipped.
            var providerTypes = assembly.AssemblyInstance.GetTypes()
                .Where(type => typeof(ILocalizationProvider).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null);
            foreach (var providerType in providerTypes)
            {
                AddLocalizationProvider((ILocalizationProvider)Activator.CreateInstance(providerType));
            }
        }

        public void AddLocalizationProvider(ILocalizationProvider localizationProvider)
        {
            lock (_lock)
            {
                _providers.Add(localizationProvider);
            }
        }

        public void RemoveLocalizationProvider(ILocalizationProvider localizationProvider)
        {
            lock (_lock)
            {
                _providers.Remove(localizationProvider);
            }
        }

        public object Localize(string key)
        {
            lock (_lock)
            {
                // Enumerable.Reverse yields a reversed sequence and leaves the list as it is,
                // unlike List.Reverse. With [A, B], where B returns null and A returns
                // "Speichern", the result is "Speichern"; null when every provider returns null.
                return Enumerable.Reverse(_providers).Select(provider => provider.Localize(key)).FirstOrDefault(text => text != null);
            }
        }

        public object Localize(string key, string fallbackValue)
        {
            return Localize(key) ?? fallbackValue;
        }
    }
}
