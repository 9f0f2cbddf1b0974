/*
 * Tests the dynamic module loader against this test assembly, and the per-user folders of
 * FileSystemService. FeatureModule and BaseModule target AppId, and FeatureModule depends on
 * IBaseMarker, which BaseModule implements. OtherAppModule targets another application id, so it
 * must not be imported. Each test works in its own temporary directory and deletes it afterwards.
 */
using System.Reflection;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Modularity.Dynamic;
using CYLATRO.Infrastructure.Services;

namespace CYLATRO.Infrastructure.Tests;

public interface IBaseMarker : IModuleDescriptor { }

[DynamicCoreModule, ModuleTarget(ModuleLoaderTests.AppId)]
public class FeatureModule : DynamicCoreModuleBase
{
    /// <summary>
    /// The dependency names the IBaseMarker interface rather than a class, so the topological sort
    /// has to place BaseModule first.
    /// </summary>
    public FeatureModule() => AddDependendModule<IBaseMarker>();

    protected override void ConfigureCore(ITypeRegistrar typeRegistrar) { }
}

[DynamicCoreModule, ModuleTarget(ModuleLoaderTests.AppId)]
public class BaseModule : DynamicCoreModuleBase, IBaseMarker
{
    protected override void ConfigureCore(ITypeRegistrar typeRegistrar) { }
}

[DynamicCoreModule, ModuleTarget("00000000-0000-0000-0000-000000000001")]
public class OtherAppModule : DynamicCoreModuleBase
{
    protected override void ConfigureCore(ITypeRegistrar typeRegistrar) { }
}

public class ModuleLoaderTests
{
    public const string AppId = "5b0c6f52-2d0e-4a61-9a57-0c2d1b7c6e11";

    /// <summary>
    /// The loader looks in the directory of this test assembly, uses the assembly's name as module
    /// prefix, and caches its results in the given directory.
    /// </summary>
    private static DynamicModuleLoader CreateLoader(DirectoryInfo cache) => new()
    {
        MainExportDirectory = new FileInfo(typeof(ModuleLoaderTests).Assembly.Location).Directory,
        ModulePrefix = typeof(ModuleLoaderTests).Assembly.GetName().Name,
        UseCaching = true,
        CachingDirectory = cache,
    };

    [Fact]
    public async Task Plugin_modules_of_the_application_are_found_ordered_and_cached()
    {
        var cache = Directory.CreateTempSubdirectory();
        try
        {
            var modules = await CreateLoader(cache).ImportCoreModulesAsync(Guid.Parse(AppId));
            // A second loader on the same cache directory must still return both modules of the
            // application.
            var cached = await CreateLoader(cache).ImportCoreModulesAsync(Guid.Parse(AppId));

            // Only BaseModule and FeatureModule are expected, in dependency order; OtherAppModule
            // is left out because it targets another application id.
            var ordered = modules.Concat(cached).Distinct().TopologicSort().Select(m => m.GetType()).ToList();
            Assert.Equal(new[] { typeof(BaseModule), typeof(FeatureModule) }, ordered);
            Assert.Equal(2, cached.Count);
            Assert.True(File.Exists(Path.Combine(cache.FullName, "ModuleCache.json")));
        }
        finally
        {
            cache.Delete(true);
        }
    }

    [Fact]
    public void Per_user_folders_are_created_under_the_settings_folder()
    {
        var root = Directory.CreateTempSubdirectory();
        try
        {
            IFileSystemService fileSystem = new FileSystemService(root);

            var layouts = fileSystem.SavedListLayoutsDirectory;

            Assert.True(layouts.Exists);
            // The layouts folder is created on first access under CfgUserDefaults in the given
            // root.
            Assert.Equal(Path.Combine(root.FullName, "CfgUserDefaults", "Listenlayouts"), layouts.FullName);
        }
        finally
        {
            root.Delete(true);
        }
    }
}
