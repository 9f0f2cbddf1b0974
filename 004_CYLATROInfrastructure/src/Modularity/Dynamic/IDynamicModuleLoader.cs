using CYLATRO.Infrastructure.Modularity.Dynamic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CYLATRO.Infrastructure.Modularity.Dynamic;

/// <summary>
/// Represents the interface for the dynamic module loader.
/// </summary>
public interface IDynamicModuleLoader
{
    /// <summary>
    /// Gets or sets the main directory for all wawi modules.
    /// </summary>
    DirectoryInfo MainExportDirectory { get; set; }

    /// <summary>
    /// Gets or sets the module prefix that the search pattern in the main directory will use.
    /// </summary>
    string ModulePrefix { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the loaders are cached to an cache folder with or must be rebuild every time.
    /// </summary>
    bool UseCaching { get; set; }

    /// <summary>
    /// Gets or sets the caching directory to use.
    /// </summary>
    DirectoryInfo? CachingDirectory { get; set; }

    /// <summary>
    /// Collects all core modules from extension modules.
    /// </summary>
    /// <param name="applicationId">The application id to determine which modules should really be imported.</param>
    /// <param name="cancellationToken">The cancellation token to shut down.</param>
    /// <returns>An list of core modules that are not loaded.</returns>
    Task<IReadOnlyCollection<IDynamicCoreModule>> ImportCoreModulesAsync(Guid applicationId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Collects all ui  modules from extension modules.
    /// </summary>
    /// <param name="applicationId">The application id to determine which modules should really be imported.</param>
    /// <param name="cancellationToken">The cancellation token to shut down.</param>
    /// <returns>An list of ui modules that are not loaded.</returns>
    Task<IReadOnlyCollection<IDynamicUiModule>> ImportUiModulesAsync(Guid applicationId, CancellationToken cancellationToken = default);
}
