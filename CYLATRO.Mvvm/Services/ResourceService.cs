using System.Windows;

namespace CYLATRO.Mvvm.Services
{
    /// <summary>
    /// Merges the dictionaries into the resources of the running WPF application.
    /// </summary>
    public sealed class ResourceService : IResourceService
    {
        public void AddResource(Uri resourceDictionarySource)
        {
            var resources = Application.Current?.Resources
                            ?? throw new InvalidOperationException("Resources can be added only while a WPF application runs.");
            resources.MergedDictionaries.Add(new ResourceDictionary { Source = resourceDictionarySource });
        }
    }
}
