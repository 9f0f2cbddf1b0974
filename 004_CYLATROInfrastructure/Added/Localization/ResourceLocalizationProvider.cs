using System.Globalization;
using System.Resources;

namespace CYLATRO.Infrastructure.Localization
{
    /// <summary>
    /// Translations from a resource file (.resx) in the language of the user interface.
    /// </summary>
    public sealed class ResourceLocalizationProvider : ILocalizationProvider
    {
        private readonly ResourceManager _resourceManager;

        public ResourceLocalizationProvider(ResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        public object Localize(string key)
        {
            return _resourceManager.GetObject(key, CultureInfo.CurrentUICulture);
        }
    }
}
