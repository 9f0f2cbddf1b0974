using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Modularity.Dynamic;
using CYLATRO.Infrastructure.Ioc;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CYLATRO.Infrastructure.Startup
{
    public interface ICoreBootstrapper
    {
        /// <summary>
        /// The service container.
        /// </summary>
        IServicePool ServiceContainer { get; }

        /// <summary>
        /// Shuts down the bootstrapper and calls all necessary services.
        /// </summary>
        void ShutDown();
        /// <summary>
        /// Asynchronous counterpart of ShutDown.
        /// </summary>
        Task ShutDownAsync();
        /// <summary>
        /// Preparation step that is separate from Run.
        /// </summary>
        void PreInitialize();

	    /// <summary>
	    /// Main method to run the bootstrapper and load all core modules.
	    /// </summary>
        void Run(List<IModule> modules, Action? preRegistrationCallback = null, Action<IList<IModule>>? preModulesStartupCallback = null);

        /// <summary>
        /// Main method to run the bootstrapper and load all core modules.
        /// </summary>
        Task RunAsync(IReadOnlyCollection<IDynamicCoreModule> modules, Action? preRegistrationCallback = null, Action<IReadOnlyCollection<IDynamicCoreModule>>? preModulesStartupCallback = null, CancellationToken cancellationToken = default);
    }
}
