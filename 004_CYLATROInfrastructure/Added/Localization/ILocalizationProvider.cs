namespace CYLATRO.Infrastructure.Localization
{
    /// <summary>
    /// A source of translated texts added to the <see cref="ILocalizationService"/>.
    /// </summary>
    public interface ILocalizationProvider
    {
        /// <summary>
        /// The text for the key, or null when this provider has none.
        /// </summary>
        object Localize(string key);
    }
}
