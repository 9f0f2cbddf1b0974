namespace CYLATRO.Mvvm.Services
{
    /// <summary>
    /// Adds resource dictionaries (styles, templates, translations) to the application's resources.
    /// </summary>
    public interface IResourceService
    {
        void AddResource(Uri resourceDictionarySource);
    }
}
