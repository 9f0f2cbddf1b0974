/*
 * Discovers plugin module classes through MEF and hands out those tagged for a given application
 * ID. Both import methods lazily build one shared CompositionContainer under an async lock, then
 * ask it for exported values and filter them by ModuleTargetAttribute. The container is built in
 * one of two ways. When caching is on and a JSON cache matches the current entry version and
 * export directory, the cached part type names are replayed. Otherwise the export directory is
 * scanned and, with caching on, the cache is rewritten. Changing MainExportDirectory drops the
 * container so the next import rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Framework.Core.Tools.Reflection;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using Newtonsoft.Json;

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    internal class DynamicModuleLoader : IDynamicModuleLoader
    {
        /// <summary>
        /// Name of the JSON cache file, placed inside CachingDirectory.
        /// </summary>
        private const string CacheFile = "ModuleCache.json";

        /// <summary>
        /// Serializes lazy container creation in the import methods with the reset in the
        /// MainExportDirectory setter.
        /// </summary>
        private readonly AsyncLock _lock = new AsyncLock();
        private DirectoryInfo _cachingDirectory;
        private CompositionContainer _compositionContainer;
        /// <summary>
        /// Defaults to the folder holding the assembly that contains this loader.
        /// </summary>
        private DirectoryInfo _mainExportDirectory = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory;

        public string ModulePrefix { get; set; }

        public bool UseCaching { get; set; }

        public DirectoryInfo CachingDirectory
        {
            // Computed from GetCacheFolderPath on first read when nothing was assigned; an
            // assigned value is kept as is.
            get => _cachingDirectory ?? (_cachingDirectory = new DirectoryInfo(GetCacheFolderPath()));
            set => _cachingDirectory = value;
        }

        public DirectoryInfo MainExportDirectory
        {
            get => _mainExportDirectory;
            set
            {
                value.ArgumentNotNull(nameof(value));
                using (_lock.Lock())
                {
                    // Cleared so the next import builds a new container from the new directory
                    // instead of reusing parts scanned from the old one.
                    _compositionContainer = null;
                }

                _mainExportDirectory = value;
            }
        }

        /// <summary>
        /// Returns CommonApplicationData combined with the company name of the entry assembly
        /// (falling back to the executing assembly, then to a fixed name), with spaces turned into
        /// hyphens, so a company "A B" yields folder "A-B".
        /// </summary>
        private static string GetCacheFolderPath()
        {
            var entryAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            var company = entryAssembly.Company() ?? "CYLATRO-Software";
            var folderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                company.Replace(" ", "-"));
            return folderPath;
        }

        private CompositionContainer CreateExportProvider()
        {
            var aggregateCatalog = new AggregateCatalog();

            var cachingFile = new FileInfo(Path.Combine(CachingDirectory.FullName, CacheFile));
            // Version and export path are the two values a stored cache must match; the version
            // comes from the calling assembly when there is no entry assembly.
            var version = (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).InformationalVersion()
                ?.ToString();
            var dictionary = MainExportDirectory.FullName;

            // A null parent directory counts as existing, so Create is reached only when a real
            // parent folder is missing.
            if (!(cachingFile.Directory?.Exists ?? true))
            {
                cachingFile.Directory.Create();
            }

            if (UseCaching && cachingFile.Exists)
            {
                // Declared inside this block, the reader is disposed when the block ends, so the
                // file is closed before the scan below rewrites it.
                using var fileReader = new JsonTextReader(cachingFile.OpenText());
                // Any failure while reading or deserializing the cache is swallowed and falls
                // through to a full directory scan.
                try
                {
                    var serializer = JsonSerializer.Create();
                    var cache = serializer.Deserialize<ModuleCache>(fileReader);
                    // The version must match exactly and the path case-insensitively; a cache
                    // written under version 1.2 is rejected after an update to 1.3, and the
                    // directory is rescanned.
                    var cacheIsValid = cache != null
                                       && cache.Version == version
                                       && string.Equals(cache.Dictionary, dictionary, StringComparison.InvariantCultureIgnoreCase);
                    if (cacheIsValid)
                    {
                        aggregateCatalog.Catalogs.Add(
                            new TypeCatalog(cache!.Types.Select(x => Type.GetType(x, false))
                                .Where(x => x != null)));
                        return new CompositionContainer(aggregateCatalog);
                    }
                }
                catch (Exception)
                {
                }
            }

            // Full scan path, where the directory catalog receives ModulePrefix to filter what it
            // loads.
            var directoryCatalog = new SafeDirectoryCatalog(MainExportDirectory.FullName, ModulePrefix);
            aggregateCatalog.Catalogs.Add(directoryCatalog);

            if (UseCaching)
            {
                var cache = new ModuleCache { Version = version, Dictionary = dictionary };

                // Records the assembly-qualified name of every discovered part type so a later
                // start can build a TypeCatalog without scanning.
                cache.Types.AddRange(
                    aggregateCatalog.Parts.Select(part => ReflectionModelServices.GetPartType(part).Value.AssemblyQualifiedName)
                        .ToList());
                var serializer = JsonSerializer.Create();
                using var fileWriter = new StreamWriter(cachingFile.OpenWrite());
                serializer.Serialize(fileWriter, cache);
            }

            return new CompositionContainer(aggregateCatalog);
        }

        /// <summary>
        /// A module qualifies only when its runtime type carries a ModuleTargetAttribute with
        /// exactly this ID, so untagged modules are never returned; repeated attributes let one
        /// type serve several applications.
        /// </summary>
        private static bool IsForTarget(object module, Guid targetApplicationId)
        {
            module.ArgumentNotNull(nameof(module));
            var type = module.GetType();
            var targetAttributes = type.GetCustomAttributes<ModuleTargetAttribute>();

            return targetAttributes.Any(x => x.ApplicationId == targetApplicationId);
        }

        public async Task<IReadOnlyCollection<IDynamicCoreModule>> ImportCoreModulesAsync(
            Guid applicationId,
            CancellationToken cancellationToken = default)
        {
            using (await _lock.LockAsync().ConfigureAwait(false))
            {
                // Only the first call, or the first after a directory change, pays for building
                // the container; later calls reuse it.
                _compositionContainer ??= CreateExportProvider();
            }

            // Exports are requested and filtered on each call, outside the lock.
            var modules = _compositionContainer.GetExportedValues<IDynamicCoreModule>();

            return modules.Where(x => IsForTarget(x, applicationId)).ToReadOnly();
        }

        public async Task<IReadOnlyCollection<IDynamicUiModule>> ImportUiModulesAsync(
            Guid applicationId,
            CancellationToken cancellationToken = default)
        {
            using (await _lock.LockAsync().ConfigureAwait(false))
            {
                _compositionContainer ??= CreateExportProvider();
            }

            var modules = _compositionContainer.GetExportedValues<IDynamicUiModule>();

            return modules.Where(x => IsForTarget(x, applicationId)).ToReadOnly();
        }
    }
}
