using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Easy.MessageHub;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using log4net;

namespace CYLATRO.Infrastructure.Startup
{
  /// <summary>
  /// Kapselt den Bootstrapping Prozess
  /// </summary>
  public class Bootstrapper : IBootstrapper
  {

    private static readonly ILog _logger = LogManager.GetLogger(typeof(Bootstrapper));

    private List<IModule> Modules;

    #region IoC

    public IServicePool ServiceContainer { get; set; }

    #endregion IoC

    #region Startup

    public virtual void Run(List<IModule> modules, IPlatformProvider platformProvider, Func<IServicePool, IDataTemplateRegistry> dataTemplateRegistryFactory)
    {

      #region Net

      // Kann beim Kunden zu Fehlern führen
      ServicePointManager.Expect100Continue = false;

      // Habe gelesen, dass .NET Probleme beim Einrichten neuer Verbindungen hat, wenn diese
      // zu schnell hintereinander eingerichtet werden - im Vergleich zu anderen Software,
      // wie z.B. dem Browser. Daher wird diese Einstellung auf einen oberen Schwellwert
      // gesetzt.
      ServicePointManager.DefaultConnectionLimit = 200;

      // Wenn eine Verbindung nach einer gewissen Zeit nicht benutzt wird, wird diese abgebaut.
      // Hiermit kann man einstellen, wie viele Milisekunden gebraucht werden, bis diese ausgebaut werden.
      ServicePointManager.MaxServicePointIdleTime = 2000;

      // Einstellung, dass TCP - Keep Alives Paktete verschickt werden.
      ServicePointManager.SetTcpKeepAlive(true, 2000, 2000);
      // Nagle is off so small requests are sent at once instead of being held back to coalesce
      // with later writes.
      ServicePointManager.UseNagleAlgorithm = false;

      // Die Sicherheitsvorkehrungen auf den höchsten Grad stellen
      ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls13 | SecurityProtocolType.Tls12;

      #endregion Net

      _logger.Debug("LOG_BOOTSTRAPPER_START");

      // Aktuelle Platform setzen, diese steht für die Bindings zur verfügung
      Platform.CurrentPlatformProvider = platformProvider;



      // erstellen des ServiceContainers
      ServiceContainer = ConfigureServicePool();

      _logger.Debug("LOG_BOOTSTRAPPER_CONFIGURE_SERVICEPOOL");

      // grundkonfiguration des Containers
      ConfigureServiceContainer(ServiceContainer);

      // aufruf Event BeforeModuleInitialization
      this.OnBeforeModuleInitialization(ServiceContainer);

      _logger.Debug("LOG_BOOTSTRAPPER_INIT_DONE");

      // Kept for ShutDown; before Run it is null and ShutDown would throw.
      Modules = modules;

      // Resolved here because ConfigureServiceContainer registered the provider instance under
      // this interface; overrides must keep that registration.
      var navigation = ServiceContainer.GetInstance<INavigationTargetRegistry>();

      // The registry is built from the finished container and then registered in it, so modules
      // and later resolves get this same instance.
      var viewTemplates = dataTemplateRegistryFactory.Invoke(this.ServiceContainer);
      this.ServiceContainer.RegisterTypeInstance<IDataTemplateRegistry>(viewTemplates);

        // Configure runs for all modules in parallel on the shared container, so registrations
        // there must not depend on another module's registrations being done first.
        modules
        .AsParallel()
        .ForAll(x => x.Configure(ServiceContainer));

      // Builds the Microsoft provider over what the modules registered there, so both sides
      // resolve each other's services from here on.
      DiContainer.Instance.CreateProvider();

      // Starts only after every Configure has returned, so navigation targets may resolve any
      // service a module registered. These also run in parallel.
      modules
        .AsParallel()
        .ForAll(x => x.ConfigureNavigationTargets(navigation));

      // Sequential, in list order, so a later module's data template for the same type can
      // overwrite an earlier one if the registry replaces entries.
      modules.ForEach(x => x.ConfigureViewDataTemplates(viewTemplates));

      // Startup runs last and in list order, once all services, targets and templates exist; a
      // module may rely on modules listed before it having started.
      modules
        .ForEach(x => x.Startup(ServiceContainer));


      this.OnModulesInitialized();
    }

    #endregion Startup

    #region Events

    /// <summary>
    /// Fires before the initialization of <see cref="IModule"/>s is taking place.
    /// </summary>
    public event EventHandler<ServicePoolEventArgs> BeforeModuleInitialization;

    #endregion Events

    #region methods

    /// <summary>
    /// Virtual method that can be overriden for defining and registering services in the service container.
    /// </summary>
    /// <param name="serviceContainer"></param>
    protected virtual void ConfigureServiceContainer(IServicePool serviceContainer)
    {

      // grundkonfiguration des Service-Containers
      serviceContainer.RegisterTypeInstance<IServicePool>(serviceContainer);
      // The same pool is registered under each of its interfaces, so all three resolve to one
      // object.
      serviceContainer.RegisterTypeInstance<IInstanceResolver>(serviceContainer);
      serviceContainer.RegisterTypeInstance<ITypeRegistrar>(serviceContainer);


      serviceContainer.RegisterTypeInstance<Services.IFileSystemService, Services.FileSystemService>();
      serviceContainer.RegisterTypeInstance<Localization.ILocalizationService, Localization.LocalizationService>();

      // One provider serves both as the registry modules fill and as the source for the navigation
      // service.
      var navigationTargetProvider = new NavigationTargetProvider(serviceContainer);
      var navigationTargetService = new NavigationTargetService(navigationTargetProvider);

      serviceContainer.RegisterTypeInstance<INavigationTargetService>(navigationTargetService);
      serviceContainer.RegisterTypeInstance<INavigationTargetRegistry>(navigationTargetProvider);
      serviceContainer.RegisterType<INavigator, Navigator>();

      serviceContainer.RegisterTypeInstance<IMessageHub>(new Easy.MessageHub.MessageHub());
    }


    private IServicePool ConfigureServicePool()
    {
      var result = new ServicePool();

      // The static resolver must point at the new pool before any registration, so code resolving
      // through it sees the same container.
      InstanceResolver.Initialize(result);

      return result;
    }

    /// <summary>
    /// Raises the <see cref="BeforeModuleInitialization"/> event.
    /// </summary>
    /// <param name="servicePool">Current <see cref="IServicePool"/> instance.</param>
    private void OnBeforeModuleInitialization(IServicePool servicePool)
    {
      // Handlers run synchronously before any module is configured, so they can add or replace
      // registrations modules will see.
      this.BeforeModuleInitialization?.Invoke(this, new ServicePoolEventArgs(servicePool));
    }

    public void ShutDown()
    {
      // Modules are shut down in the same order they were started, then the override hook runs.
      this.Modules.ForEach(x => x.Shutdown());
      this.OnShutDown();
    }

    protected virtual void OnModulesInitialized()
    {

    }

    protected virtual void OnShutDown()
    {

    }


    #endregion methods
  }
}
