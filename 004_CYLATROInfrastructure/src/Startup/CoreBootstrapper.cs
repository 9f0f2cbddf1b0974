/*
 * Starts the application. Run and RunAsync each fill a service pool, let modules register their
 * types, build the provider, then start the modules. The steps always run in this order: host
 * pre-build callback, container creation, the caller's pre-registration callback, core and
 * subclass registrations, the BeforeModuleInitialization event, module configuration, provider
 * build, the caller's pre-startup callback, module startup, and OnModulesInitialized. Run handles
 * IModule instances one by one and can tolerate load failures through SafeBoot. RunAsync
 * configures IDynamicCoreModule instances in parallel and then starts them one by one. Both share
 * one initialized flag, and ShutDown and ShutDownAsync each read the module list stored by Run and
 * RunAsync respectively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Modularity.Dynamic;
using CYLATRO.Infrastructure.Services;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;

using log4net;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

using Easy.MessageHub;

namespace CYLATRO.Infrastructure.Startup
{
	public abstract partial class CoreBootstrapper : ICoreBootstrapper
	{
		private static readonly ILog CoreBootstrapperLogger = LogManager.GetLogger(typeof(CoreBootstrapper));
		/// <summary>
		/// Serializes Run and RunAsync. _containerLock is a separate lock because Run calls
		/// PreInitialize while it already holds this one.
		/// </summary>
		private readonly AsyncLock _lock = new AsyncLock();

		private readonly AsyncLock _containerLock = new AsyncLock();

		/// <summary>
		/// Set only at the end of a successful Run or RunAsync, so an exception partway through
		/// leaves it false.
		/// </summary>
		private bool _isInitialized;
		private bool _containerCreated;

		/// <summary>
		/// Written by Run and read by ShutDown. _dynamicModules is the RunAsync counterpart and is
		/// read by ShutDownAsync.
		/// </summary>
		private List<IModule> _modules;
		private IReadOnlyCollection<IDynamicCoreModule> _dynamicModules;

		private Action _hostBuilderBuildCallback;
		private Action _hostBuilderPreBuildCallback;

		/// <summary>
		/// Konfiguration des ServicePool
		/// </summary>
		/// <param name="serviceContainer"></param>
		protected abstract void ConfigureServiceContainer(IServicePool serviceContainer);

		/// <summary>
		/// Raised after the core and subclass registrations but before any module is configured, so
		/// handlers can still add registrations to the pool in the arguments.
		/// </summary>
		public event EventHandler<ServicePoolEventArgs> BeforeModuleInitialization;
        
		/// <summary>
		/// ServicePool in der der Bootstrapper
		/// </summary>
		public IServicePool ServiceContainer { get; protected set; }

		/// <summary>
		/// Konfiguriert die ServicePoint für die Ressource
		/// </summary>
		[Obsolete("Service Point Manager wird nicht mehr Zentral Konfiguriert, und sollte je HttpClient konfiguriert werden")]
		protected static void ConfigureServicePointManager()
		{
		}

		/// <summary>
		/// Soll beim Starten von den Modulen ein try catch 
		/// </summary>
		protected bool SafeBoot { get; set; }

		protected virtual void OnShutDown()
		{
		}

        private static void ConfigureCoreServiceContainer(IServicePool serviceContainer)
		{
			// The pool is registered as itself and as IInstanceResolver and ITypeRegistrar, so all
			// three resolve to this one instance.
			serviceContainer.AddSingleton(serviceContainer);
			serviceContainer.AddSingleton<IInstanceResolver>(serviceContainer);
			serviceContainer.AddSingleton<ITypeRegistrar>(serviceContainer);
			serviceContainer.AddSingleton<IFileSystemService, FileSystemService>();
			// TryAddSingleton keeps any IMessageHub registered earlier, for example by
			// preRegistrationCallback. In that case the MessageHub built here is not used.
			serviceContainer.TryAddSingleton<IMessageHub>(new MessageHub());
        }

		protected IServicePool CreateContainer()
		{
			var diContainer = DiContainer.Instance;
			return diContainer;
		}

		private void RaiseBeforeModuleInitialization(IServicePool servicePool)
		{
			BeforeModuleInitialization?.Invoke(this, new ServicePoolEventArgs(servicePool));
		}

		/// <summary>
		/// Wird aufgerufen wenn alle Module Registriert welche gefunden wurden
		/// </summary>
		protected virtual void OnModulesInitialized()
		{
		}

		/// <summary>
		/// Only the last callback is kept. When one is set, Run and RunAsync invoke it instead of
		/// DiContainer.Instance.CreateProvider().
		/// </summary>
		internal void RegisterHostBuilderCallback(Action callback)
		{
			CodeGuard.ArgumentNotNull(callback, nameof(callback));
			_hostBuilderBuildCallback = callback;
		}

		/// <summary>
		/// Invoked as the first step of Run and RunAsync, before PreInitialize. ServiceContainer
		/// may therefore still be null inside it, unless PreInitialize was called earlier.
		/// </summary>
		internal void RegisterHostBuilderPreCallback(Action callback)
		{
			CodeGuard.ArgumentNotNull(callback, nameof(callback));
			_hostBuilderPreBuildCallback = callback;
		}

		public virtual void ShutDown()
		{
            // Shuts down the modules in list order. _modules is assigned only by Run, so this
            // expects Run to have been called.
            this._modules.ForEach(x => x.Shutdown());
			this.OnShutDown();
		}

		/// <summary>
		/// Shut the ServicePool down
		/// </summary>
		public async Task ShutDownAsync()
		{
			// All shutdowns start at once and run concurrently. If any of them fails, the awaited
			// task faults and OnShutDown is not reached.
			await Task.WhenAll(
				this._dynamicModules.Select(x => x.ShutdownAsync(this.ServiceContainer)))
				.ConfigureAwait(false);
			this.OnShutDown();
		}

		/// <inheritdoc/>
		public void PreInitialize()
		{
			// Checked under its own lock, so repeated or concurrent calls create the container
			// only once.
			using (_containerLock.Lock())
			{
				if (_containerCreated)
				{
					return;
				}

				ServiceContainer = CreateContainer();
				_containerCreated = true;
			}
		}

		/// <summary>
		/// Zündet den Vorgang
		/// </summary>
		public virtual void Run(
			List<IModule> modules,
			Action preRegistrationCallback = null,
			Action<IList<IModule>> preModulesStartupCallback = null)
		{
			using (_lock.Lock())
			{
				if (_isInitialized)
				{
					throw new InvalidOperationException("Run wurde bereits ausgeführt");
				}

                CoreBootstrapperLogger.Debug("Starting bootstrapper");

				_hostBuilderPreBuildCallback?.Invoke();

				PreInitialize();
				preRegistrationCallback?.Invoke();

				CoreBootstrapperLogger.Debug("Registering types");

				ConfigureCoreServiceContainer(ServiceContainer);
				ConfigureServiceContainer(ServiceContainer);
				RaiseBeforeModuleInitialization(ServiceContainer);

				CoreBootstrapperLogger.Debug("Initializing modules");
				_modules = modules;
				// With SafeBoot set, only the four load exceptions below are logged as warnings,
				// and that module's Configure is abandoned; its Startup is still attempted later.
				// Any other exception aborts Run.
				_modules.ForEach(x =>
					{
						if (SafeBoot)
						{
							try
							{
								x.Configure(ServiceContainer);
							}
							catch (System.IO.FileNotFoundException ex)
							{
								CoreBootstrapperLogger.Warn($"Module {x.GetType().Name} konnte nicht geladen werden. Grund: {ex.Message}");
							}
							catch (TypeLoadException ex)
							{
								CoreBootstrapperLogger.Warn($"Module {x.GetType().Name} konnte nicht geladen werden. Grund: {ex.Message}");
							}
							catch (BadImageFormatException ex)
							{
								CoreBootstrapperLogger.Warn($"Module {x.GetType().Name} konnte nicht geladen werden. Grund: {ex.Message}");
							}
							catch (System.Reflection.ReflectionTypeLoadException ex)
							{
								CoreBootstrapperLogger.Warn($"Module {x.GetType().Name} konnte nicht geladen werden. Grund: {ex.Message}");
							}
						}
						else
						{
							x.Configure(ServiceContainer);
						}
					}
				);

				if (_hostBuilderBuildCallback != null)
				{
					_hostBuilderBuildCallback.Invoke();
				}
				else
				{
					DiContainer.Instance.CreateProvider();
				}

				preModulesStartupCallback?.Invoke(_modules);

				_modules.ForEach(x =>
					{
						if (SafeBoot)
						{
							try
							{
								x.Startup(ServiceContainer);
							}
							catch (System.IO.FileNotFoundException ex)
							{
								CoreBootstrapperLogger.Warn($"Module {x.GetType().Name} konnte nicht gestartet werden. Grund: {ex.Message}");
							}
							catch (TypeLoadException ex)
							{
								CoreBootstrapperLogger.Warn($"Module {x.GetType().Name} konnte nicht gestartet werden. Grund: {ex.Message}");
							}
							catch (BadImageFormatException ex)
							{
								CoreBootstrapperLogger.Warn($"Module {x.GetType().Name} konnte nicht gestartet werden. Grund: {ex.Message}");
							}
							catch (System.Reflection.ReflectionTypeLoadException ex)
							{
								CoreBootstrapperLogger.Warn($"Module {x.GetType().Name} konnte nicht gestartet werden. Grund: {ex.Message}");
							}
						}
						else
						{
							x.Startup(ServiceContainer);
						}
					}
				);

				OnModulesInitialized();
				
				this._isInitialized = true;
			}
		}

		/// <summary>
		/// Zündet den Vorgang
		/// </summary>
		public async Task RunAsync(
			IReadOnlyCollection<IDynamicCoreModule> modules,
			Action preRegistrationCallback = null,
			Action<IReadOnlyCollection<IDynamicCoreModule>> preModulesStartupCallback = null,
			CancellationToken cancellationToken = default)
		{
			CodeGuard.ArgumentNotNull(modules, nameof(modules));

			using (_lock.Lock())
			{
				if (_isInitialized)
				{
					throw new InvalidOperationException("Run wurde bereits ausgeführt");
				}

                CoreBootstrapperLogger.Debug("Starting bootstrapper");

				_hostBuilderPreBuildCallback?.Invoke();

				PreInitialize();
				preRegistrationCallback?.Invoke();

				CoreBootstrapperLogger.Debug("Registering types");

				ConfigureCoreServiceContainer(ServiceContainer);
				ConfigureServiceContainer(ServiceContainer);
				RaiseBeforeModuleInitialization(ServiceContainer);

				CoreBootstrapperLogger.Debug("Initializing modules");
				_dynamicModules = modules;
				// PLINQ ForAll configures the modules concurrently on the same pool, in no fixed
				// order. An exception from any module surfaces wrapped in an AggregateException,
				// and SafeBoot does not apply here.
				_dynamicModules
					.AsParallel()
					.ForAll(x => x.Configure(ServiceContainer));

				if (_hostBuilderBuildCallback != null)
				{
					_hostBuilderBuildCallback.Invoke();
				}
				else
				{
					DiContainer.Instance.CreateProvider();
				}

				preModulesStartupCallback?.Invoke(_dynamicModules);

				foreach (var module in this._dynamicModules)
				{
					// Modules start one at a time in collection order. ConfigureAwait(true)
					// resumes each continuation on the captured context.
					await module.StartupAsync(ServiceContainer, cancellationToken)
								.ConfigureAwait(true);
				}

				OnModulesInitialized();
				
				this._isInitialized = true;
			}
		}
	}
}
