/*
 * Declares application startup through Run, shutdown through ShutDown, and access to the service
 * pool as ServiceContainer.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Shared.Threading;

namespace CYLATRO.Infrastructure.Startup
{
    public interface IBootstrapper
    {
        #region Properties

        IServicePool ServiceContainer { get; }

        #endregion

        #region Public

        void ShutDown();

        /// <summary>
        /// Run takes a factory rather than a data template registry, and the factory builds the
        /// registry from an IServicePool argument.
        /// </summary>
        void Run(List<IModule> modules, IPlatformProvider platformProvider, Func<IServicePool, IDataTemplateRegistry> dataTemplateRegistryFactory);

        #endregion
    }
}
