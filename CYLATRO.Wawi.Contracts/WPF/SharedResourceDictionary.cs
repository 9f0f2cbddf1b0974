using System.Windows;

namespace CYLATRO.WPF
{
    /// <summary>
    /// A resource dictionary loaded once per source: further dictionaries for the same source share
    /// the first one's resources instead of parsing the XAML again.
    /// </summary>
    public class SharedResourceDictionary : ResourceDictionary
    {
        private static readonly Dictionary<Uri, ResourceDictionary> LoadedDictionaries = new();

        public SharedResourceDictionary(Uri source)
        {
            lock (LoadedDictionaries)
            {
                if (!LoadedDictionaries.TryGetValue(source, out var loaded))
                {
                    loaded = new ResourceDictionary { Source = source };
                    LoadedDictionaries[source] = loaded;
                }

                MergedDictionaries.Add(loaded);
            }
        }
    }
}
