/*
 * Declares the localization service contract: a settable current culture, providers added singly
 * or from an assembly or removed, and key lookup returning object, optionally with a fallback
 * string.
 */
namespace CYLATRO.Infrastructure.Localization
{
    using System.Globalization;
    using Services;
    using SystemInterface.Reflection;

    public interface ILocalizationService : IInfrastructureService
    {
        CultureInfo CurrentLanguage { get; set; }

        void AddLocalizationProviderFromAssembly(IAssembly assembly);

        void AddLocalizationProvider(ILocalizationProvider localizationProvider);

        void RemoveLocalizationProvider(ILocalizationProvider localizationProvider);

        object Localize(string key);

        object Localize(string key, string fallbackValue);
    }
}
