using CYLATRO.Infrastructure.Ioc;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    /// <summary>
    /// Represents the interface for every general module of the WaWi that runs on WaWi core server level.
    /// </summary>
    public interface IDynamicCoreModule : IModuleDescriptor
    {
        /// <summary>
        /// gets the markers 
        /// </summary>
        IEnumerable<Type> DependendModuleMarkers
        {
	        // Types of the modules this module depends on.
	        get;
        }

        /// <summary>
        /// The configuration call of the module with the type registrar which is only called once per module.
        /// </summary>
        /// <remarks>You will register all interfaces that you implemented in this method. In addition the interface representing your module.
        /// If your module has no interface, then you have to register your type as Singleton Instance. Otherwise the configuration will be triggered multiple times which leads
        /// to some unexpected problems.
        /// </remarks>
        /// <param name="typeRegistrar">The type registrar.</param>
        void Configure(ITypeRegistrar typeRegistrar);

        /// <summary>
        /// The startup call of every module that is called especially after the registration process.
        /// </summary>
        /// <param name="dependencyResolver">The dependency resolver.</param>
        /// <param name="cancellationToken">The cancellation token to shut down.</param>
        /// <returns>The task that represents the current state of the action.</returns>
        /// <remarks>You will resolve all necessary services with the help of the dependency resolver in order to initial configure them.
        /// This is also the right call because all other services are registered at this point of time.
        /// .</remarks>
        Task StartupAsync(IDependencyResolver dependencyResolver, CancellationToken cancellationToken = default);

        /// <summary>
        /// The shutdown call of every module that is called when the WaWi application terminates.
        /// </summary>
        Task ShutdownAsync(IDependencyResolver dependencyResolver);
    }
}
