using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using log4net;

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    /// <summary>
    /// A MEF catalog of the assemblies (*.dll) in a folder whose file name starts with the
    /// prefix (all when it is empty); an assembly that cannot be loaded or reflected is logged and
    /// skipped instead of failing the whole catalog.
    /// </summary>
    public class SafeDirectoryCatalog : ComposablePartCatalog
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(SafeDirectoryCatalog));
        private readonly AggregateCatalog _catalog = new AggregateCatalog();

        public SafeDirectoryCatalog(string path, string prefix)
        {
            var files = Directory.EnumerateFiles(path, (prefix ?? string.Empty) + "*.dll");
            foreach (var file in files)
            {
                try
                {
                    var assemblyCatalog = new AssemblyCatalog(Assembly.LoadFrom(file));
                    // Forces the types to load now, so a broken assembly fails here and not later.
                    _ = assemblyCatalog.Parts.ToList();
                    _catalog.Catalogs.Add(assemblyCatalog);
                }
                catch (Exception e) when (e is ReflectionTypeLoadException or BadImageFormatException or FileLoadException or FileNotFoundException or TypeLoadException)
                {
                    Logger.Warn($"Assembly {file} wird übersprungen: {e.Message}");
                }
            }
        }

        public override IQueryable<ComposablePartDefinition> Parts => _catalog.Parts;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _catalog.Dispose();
            base.Dispose(disposing);
        }
    }
}
