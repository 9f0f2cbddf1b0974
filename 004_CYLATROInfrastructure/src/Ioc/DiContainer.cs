/*
 * Bridges a LightInject ServiceContainer with a Microsoft.Extensions.DependencyInjection service
 * collection, and exposes the pair as one lazily created process-wide instance. Most registration
 * methods register in LightInject. While no provider exists and the collection is writable, they
 * also queue matching descriptors whose factories resolve back through LightInject. CreateProvider
 * copies the queued descriptors into ServiceCollection, builds the Microsoft provider, and hands
 * it to RegisterFallback, which makes LightInject ask that provider for services it cannot supply.
 * It then stores a FallbackServiceProvider that combines the provider with LightInject. Resolve
 * and create methods delegate to LightInject; with StrictMode set they throw before a provider
 * exists, and most registration methods throw after one exists. The IServiceCollection members
 * forward to whichever collection ServiceCollection currently holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using CYLATRO.Shared.Extensions;
using LightInject;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace CYLATRO.Infrastructure.Ioc
{
    /// <summary>
    /// Zentraler DI-Container über das gesamte Projekt
    /// </summary>
    public sealed class DiContainer : IServicePool, IInstanceResolver, IDependencyResolver, ITypeFactory, ITypeRegistrar,
        IServiceCollection
    {
        // This is thread safety as `IServiceProvider` type are guaranteed to be thread-safe.
        private IServiceProvider _msServiceProvider;

        /// <summary>
        /// Descriptors queued by the registration methods before any provider exists;
        /// CreateProvider appends them to ServiceCollection just before building. The same object
        /// is the lock taken in Add.
        /// </summary>
        readonly IServiceCollection _fallbackServiceDescriptors = new SynchronizedServiceCollection();


        /// <summary>
        /// Private, so the only instance is the one LazyDiContainer builds. The LightInject
        /// container is created once here and kept, while ServiceCollection can still be swapped
        /// later by UseHostBuilder.
        /// </summary>
        private DiContainer(IServiceCollection serviceCollection)
        {
            serviceCollection.ArgumentNotNull(nameof(serviceCollection));

            ServiceCollection = serviceCollection;
            Container = CreateContainer();
        }

        public IServiceCollection ServiceCollection { get; private set; }

        /// <summary>
        /// Zentrale Handle auf die statische Dependency Injection Container Instanz
        /// </summary>
        public static DiContainer Instance => LazyDiContainer.Value;

        /// <summary>
        /// Gibt an, ob die Instanz bereits verfügbar ist (IoC initialisiert)
        /// </summary>
        public bool IsAvailable => Container != null;


        /// <summary>
        /// Only RegisterFallback assigns the backing field, so this throws until CreateProvider or
        /// RegisterFallback has run. The value returned is the FallbackServiceProvider wrapper, not
        /// the raw built provider.
        /// </summary>
        public IServiceProvider MsServiceProvider => _msServiceProvider ?? throw new InvalidOperationException($"Es wurde noch kein Provider erzeugt");

        /// <summary>
        /// When true, resolve and create methods throw while no provider exists, and the guarded
        /// registration methods throw once one exists; when false both checks are skipped.
        /// </summary>
        internal bool StrictMode { get; set; }

        /// <summary>
        /// Interner Handle; Zentraler DI-Container
        /// </summary>
        internal  ServiceContainer Container { get; }

        /// <summary>
        /// The explicit ICollection and IList members read and write the current ServiceCollection,
        /// so after UseHostBuilder they operate on the host's collection.
        /// </summary>
        int ICollection<ServiceDescriptor>.Count => ServiceCollection.Count;

        bool ICollection<ServiceDescriptor>.IsReadOnly => ServiceCollection.IsReadOnly;

        ServiceDescriptor IList<ServiceDescriptor>.this[int index] { get => ServiceCollection[index]; set => ServiceCollection[index] = value; }

        /// <summary>
        /// Lazy&lt;T&gt; with only a factory uses its default thread-safe mode, so concurrent first
        /// reads of Instance still construct a single container; it starts with an empty
        /// ServiceCollection.
        /// </summary>
        private static readonly Lazy<DiContainer> LazyDiContainer = new Lazy<DiContainer>(() => new DiContainer(new ServiceCollection()));

        /// <summary>
        /// Lets a host hand its own collection to the shared instance. Passing the same collection
        /// again returns at once. Replacing throws as soon as the current collection holds any
        /// descriptor, so nothing already added through the IServiceCollection members is dropped.
        /// Queued fallback descriptors are kept apart and still reach the new collection in
        /// CreateProvider.
        /// </summary>
        internal static void UseHostBuilder(IServiceCollection serviceCollection)
        {
            serviceCollection.ArgumentNotNull(nameof(serviceCollection));

            if (Instance.ServiceCollection == serviceCollection)
            {
                return;
            }

            if (Instance.ServiceCollection.Any())
            {
                throw new InvalidOperationException("Service Collection is already in use.");
            }

            Instance.ServiceCollection = serviceCollection;
        }

        /// <summary>
        /// PerContainerLifetime makes LightInject call the factory at most once and reuse the
        /// result. Unlike the other registration methods there is no StrictMode check, no TypeMap
        /// entry and no queued descriptor.
        /// </summary>
        public void RegisterTypeInstance<TRegister>(Func<IServiceFactory, TRegister> factory)
        {
            Container.Register(factory, new PerContainerLifetime());
        }

        private static ServiceContainer CreateContainer()
        {
            // Property injection is limited to properties chosen by
            // AnnotatedPropertyDependencySelector. Scopes are tracked per logical call context, so
            // a scope started before an await is still current after it.
            var lightInjectContainer = new ServiceContainer(new ContainerOptions
            {
                EnableVariance = false, // disable as this leads to problems in navigation targets which have parameters in constructor but are registered without
            });

            lightInjectContainer
                .PropertyDependencySelector = new AnnotatedPropertyDependencySelector(new PropertySelector());

            lightInjectContainer.ScopeManagerProvider = new PerLogicalCallContextScopeManagerProvider();

            return lightInjectContainer;
        }

        internal IServiceProvider CreateProvider()
        {
            // The queued descriptors must be added before BuildServiceProvider, because the built
            // provider reads the collection only at build time. A read-only collection is left as
            // is and gets none of them.
            if (!ServiceCollection.IsReadOnly)
            {
                foreach (var serviceDescriptor in _fallbackServiceDescriptors)
                {
                    ServiceCollection.Add(serviceDescriptor);
                }
            }

#pragma warning disable ASP0000 // Do not call 'Microsoft.Extensions.DependencyInjection.ServiceCollectionContainerBuilderExtensions.BuildServiceProvider(IServiceCollection)' in application code
            var msServiceProvider = ServiceCollection.BuildServiceProvider();
#pragma warning restore ASP0000 // Do not call 'Microsoft.Extensions.DependencyInjection.ServiceCollectionContainerBuilderExtensions.BuildServiceProvider(IServiceCollection)' in application code

            // If RegisterFallback already ran for an earlier provider, this newly built provider
            // comes back unwrapped.
            return RegisterFallback(msServiceProvider);
        }

        /// <summary>
        /// The LightInject side of the FallbackServiceProvider. TryGetInstance yields null for a
        /// type LightInject cannot resolve instead of throwing.
        /// </summary>
        private object FallbackToLightInject(Type arg)
        {
            return Container.TryGetInstance(arg);
        }

        /// <summary>
        /// Registriert nicht in LightInject registrierte Services als `Fallback` an den LightInject `ServiceContainer`
        /// </summary>
        internal IServiceProvider RegisterFallback(IServiceProvider serviceProvider)
        {
            // Only the first call wires anything; any later call returns its argument unchanged
            // and leaves the stored provider alone.
            serviceProvider.ArgumentNotNull(nameof(serviceProvider));

            if (_isRegistered)
            {
                return serviceProvider;
            }

            // TRegister is inferred as IServiceProvider, so LightInject can inject the built
            // provider. This runs before _msServiceProvider is assigned, so the StrictMode check
            // inside RegisterTypeInstance cannot throw here.
            RegisterTypeInstance( serviceProvider);
            if (serviceProvider is IKeyedServiceProvider keyedServiceProvider)
            {
                // The variable's static type registers the same object a second time under
                // IKeyedServiceProvider.
                RegisterTypeInstance(keyedServiceProvider);
            }

            var provider = new FallbackServiceProvider(serviceProvider, FallbackToLightInject);

            _msServiceProvider = provider;

            // LightInject consults these delegates only for requests it cannot satisfy from its
            // own registrations. The first decides whether the Microsoft provider can serve the
            // request, which constructs an instance just to test it; the second returns the
            // instance. An empty or whitespace name means an unkeyed lookup. A named request, for
            // example IFoo named "Primary", becomes GetKeyedService(IFoo, "Primary") when keyed
            // lookup is supported; otherwise the name is ignored and an unkeyed GetService is
            // done.
            Container.RegisterFallback(
                (serviceType, serviceName) =>
                {
                    if (string.IsNullOrWhiteSpace(serviceName))
                    {
                        return serviceProvider.GetService(serviceType) != null;
                    }

                    if (serviceProvider is IKeyedServiceProvider keyedServiceProvider)
                    {
                        return keyedServiceProvider.GetKeyedService(serviceType, serviceName) != null;
                    }

                    return serviceProvider.GetService(serviceType) != null;
                }, request => 
                {
                    if (string.IsNullOrWhiteSpace(request.ServiceName))
                    {
                        return serviceProvider.GetService(request.ServiceType);
                    }

                    if (serviceProvider is IKeyedServiceProvider keyedServiceProvider)
                    {
                        return keyedServiceProvider.GetKeyedService(request.ServiceType, request.ServiceName);
                    }

                    return serviceProvider.GetService(request.ServiceType);
                    
                });

            // Set only after wiring succeeds, so a throw above leaves a later call free to try
            // again.
            _isRegistered = true;

            return provider;
        }

        bool _isRegistered;
        

        public void Override(Func<ServiceRegistration, bool> serviceSelector, Func<IServiceFactory, ServiceRegistration, ServiceRegistration> serviceRegistrationFactory)
        {
            // Passed straight to LightInject: the selector picks existing registrations and the
            // factory returns their replacements. There is no StrictMode check, so it also works
            // after a provider exists.
            Container.Override(serviceSelector, serviceRegistrationFactory);
        }

        public Type GetImplementingType<TRegisteredType>()
        {
            // Returns whatever the last RegisterType or RegisterTypeInstance overload stored for
            // this exact type argument, or null if none did. The factory overload stores the
            // registered type itself.
            return TypeMap<TRegisteredType>.ImplementingType;
        }

        void ICollection<ServiceDescriptor>.Add(ServiceDescriptor item)
        {
            // Modules may configure in parallel.
            lock (_fallbackServiceDescriptors)
                ServiceCollection.Add(item);
        }

        void ICollection<ServiceDescriptor>.Clear()
        {
            ServiceCollection.Clear();
        }

        bool ICollection<ServiceDescriptor>.Contains(ServiceDescriptor item)
        {
            return ServiceCollection.Contains(item);
        }

        void ICollection<ServiceDescriptor>.CopyTo(ServiceDescriptor[] array, int arrayIndex)
        {
            ServiceCollection.CopyTo(array, arrayIndex);
        }

        bool ICollection<ServiceDescriptor>.Remove(ServiceDescriptor item)
        {
            return ServiceCollection.Remove(item);
        }

        public object GetInstance(Type type)
        {
            // No StrictMode check here, unlike the generic overloads; LightInject throws if the
            // type cannot be resolved.
            return Container.GetInstance(type);
        }

        public bool TryGetInstance<TInstance>(out TInstance instance) where TInstance : class
        {
            // A null from LightInject, whether from a missing registration or a factory that
            // returned null, becomes false.
            instance = Container.TryGetInstance<TInstance>();
            return instance != null;
        }

        public bool IsTypeRegistered<TInstance>() where TInstance : class
        {
            // Resolves a real instance to answer, so constructors or factories run, and a
            // singleton is created on its first check.
            var instance = Container.TryGetInstance<TInstance>();
            return instance is not null;
        }

        public bool IsTypeRegistered(Type type)
        {
            // Any exception thrown while building the instance, such as a failing constructor, is
            // reported as not registered.
            try
            {
                var instance = Container.TryGetInstance(type);
                return instance is not null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public TInstance GetInstance<TInstance>() where TInstance : class
        {
            // Same guard as in the other resolve and create methods: with StrictMode, resolving is
            // refused until CreateProvider has stored a provider.
            if (StrictMode && _msServiceProvider == null)
            {
                throw new InvalidOperationException("Es wurde noch kein Provider erzeugt. " +
                                                    "Bitte rufen Sie CreateProvider() auf, bevor Sie Instanzen erstellen.");
            }

            return Container.GetInstance<TInstance>();
        }

        public TInstance GetInstance<TInstance>(string instanceName) where TInstance : class
        {
            if (StrictMode && _msServiceProvider == null)
            {
                throw new InvalidOperationException("Es wurde noch kein Provider erzeugt. " +
                                                    "Bitte rufen Sie CreateProvider() auf, bevor Sie Instanzen erstellen.");
            }

            // Looks up the LightInject registration made under this name, for example by the named
            // RegisterType overloads.
            return Container.GetInstance<TInstance>(instanceName);
        }

        public IEnumerable<object> GetAllInstances(Type type)
        {
            if (StrictMode && _msServiceProvider == null)
            {
                throw new InvalidOperationException("Es wurde noch kein Provider erzeugt. " +
                                                    "Bitte rufen Sie CreateProvider() auf, bevor Sie Instanzen erstellen.");
            }

            return Container.GetAllInstances(type);
        }

        public IEnumerable<TInstance> GetAllInstances<TInstance>() where TInstance : class
        {
            if (StrictMode && _msServiceProvider == null)
            {
                throw new InvalidOperationException("Es wurde noch kein Provider erzeugt. " +
                                                    "Bitte rufen Sie CreateProvider() auf, bevor Sie Instanzen erstellen.");
            }

            return Container.GetAllInstances<TInstance>();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ServiceCollection.GetEnumerator();
        }

        IEnumerator<ServiceDescriptor> IEnumerable<ServiceDescriptor>.GetEnumerator()
        {
            return ServiceCollection.GetEnumerator();
        }

        int IList<ServiceDescriptor>.IndexOf(ServiceDescriptor item)
        {
            return ServiceCollection.IndexOf(item);
        }

        void IList<ServiceDescriptor>.Insert(int index, ServiceDescriptor item)
        {
            ServiceCollection.Insert(index, item);
        }

        void IList<ServiceDescriptor>.RemoveAt(int index)
        {
            ServiceCollection.RemoveAt(index);
        }

        public object CreateInstance(Type objectType)
        {
            if (StrictMode && _msServiceProvider == null)
            {
                throw new InvalidOperationException("Es wurde noch kein Provider erzeugt. " +
                                                    "Bitte rufen Sie CreateProvider() auf, bevor Sie Instanzen erstellen.");
            }

            // LightInject builds objectType through constructor injection without the type itself
            // having to be registered.
            return Container.Create(objectType);
        }

        public TInstance CreateInstance<TInstance>() where TInstance : class
        {
            if (StrictMode && _msServiceProvider == null)
            {
                throw new InvalidOperationException("Es wurde noch kein Provider erzeugt. " +
                                                    "Bitte rufen Sie CreateProvider() auf, bevor Sie Instanzen erstellen.");
            }

            return Container.Create<TInstance>();
        }

        /// <summary>
        /// Prüft anhand des Generics, ob bereits einmalig registriert wurde.
        /// </summary>
        [Obsolete("Nutzen Sie stattdessen IsTypeRegistered<TInstance>()")]
        public bool IsTypeAllreadyRegistered<TInstance>() where TInstance : class
        {
            return IsTypeRegistered<TInstance>();
        }

        /// <summary>
        /// Prüft anhand des Typen, ob dieser bereits einmalig registriert wurde.
        /// </summary>
        [Obsolete("Nutzen Sie stattdessen IsTypeRegistered(type)")]
        public bool IsTypeAllreadyRegistered(Type type)
        {
            return IsTypeRegistered(type);
        }

        /// <summary>
        /// Registriert ein Interface auf eine Implementierung
        /// </summary>
        /// <typeparam name="TRegister">Interface welches Implementiert wird</typeparam>
        /// <typeparam name="TImplementation">Implementierung die registriert wird</typeparam>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        public void RegisterType<TRegister, TImplementation>()
            where TImplementation : TRegister
        {
            // In this overload the check fails once a provider exists, the same condition the
            // other guarded registration methods use.
            if (StrictMode && _msServiceProvider is { })
            {
                throw new InvalidOperationException("Es wurde bereits ein Provider erzeugt. " +
                                                    "Bitte rufen Sie CreateProvider() auf, bevor Sie Instanzen erstellen.");

            }

            // Records the mapping for GetImplementingType; a later registration for the same
            // TRegister overwrites it.
            TypeMap<TRegister>.ImplementingType = typeof(TImplementation);
            Container.Register<TRegister, TImplementation>();

            // The descriptor is transient on the Microsoft side, but each resolution goes through
            // LightInject, so the lifetime LightInject applies to this registration decides what
            // is actually returned.
            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                _fallbackServiceDescriptors.AddTransient(typeof(TRegister), sp =>
                {
                    return Container.GetInstance<TRegister>();
                });
            }


            // Debug.WriteLine is conditional on DEBUG, so release builds skip this trace.
            Debug.WriteLine($"{nameof(RegisterType)}({typeof(TRegister)}, {typeof(TImplementation)})");
        }

        /// <summary>
        /// Registriert ein Interface auf eine Implementierung
        /// </summary>
        /// <typeparam name="TRegister">Interface welches Implementiert wird</typeparam>
        /// <typeparam name="TImplementation">Implementierung die registriert wird</typeparam>
        /// <param name="registrationName">Name zur eindeutigen Registrierung mehrerer Singletons</param>
        /// <exception cref="InvalidOperationException">Ein Provider wurde bereits erzeugt und es dürfen keine Registrierungen nachträglich hinzugefügt werden</exception>
        [Obsolete("Verwenden Sie bitte " + nameof(RegisterTypeAll))]
        public void RegisterType<TRegister, TImplementation>(string registrationName)
            where TImplementation : TRegister
        {
            if (StrictMode && _msServiceProvider != null)
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }

            TypeMap<TRegister>.ImplementingType = typeof(TImplementation);
            // A named LightInject registration; several implementations of one TRegister can
            // coexist under different names.
            Container.Register<TRegister, TImplementation>(registrationName);


            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                // The keyed descriptor's key is registrationName. The factory gets it back as an
                // object and converts it with ToString, so key "Primary" resolves
                // GetInstance<TRegister>("Primary").
                _fallbackServiceDescriptors
                    .AddKeyedTransient(
                        typeof(TRegister),
                        registrationName,
                        (sp, name) => Container.GetInstance<TRegister>(name?.ToString()));
            }




            Debug.WriteLine($"{nameof(RegisterType)}({typeof(TRegister)}, {typeof(TImplementation)})");
        }

        /// <summary>
        /// Registriert ein Interface anhand einer Service-Quelle
        /// </summary>
        /// <typeparam name="TRegister">Interface welches implementiert wird</typeparam>
        /// <param name="factory">Service-Quelle</param>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        public void RegisterType<TRegister>(Func<IInstanceResolver, TRegister> factory)
        {
            if (StrictMode && _msServiceProvider is { })
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }

            // The real implementation is hidden behind the factory, so the mapping records
            // TRegister itself.
            TypeMap<TRegister>.ImplementingType = typeof(TRegister);
            // The wrapper ignores LightInject's IServiceFactory and passes this container to the
            // factory as IInstanceResolver.
            Container.Register<TRegister>(serviceFactory => factory(this));


            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                _fallbackServiceDescriptors.AddTransient(typeof(TRegister), sp =>
                {
                    return Container.GetInstance<TRegister>();
                });
            }
        }

        /// <summary>
        /// Registriert eine bereits instanzierte Implementierung
        /// </summary>
        /// <typeparam name="TRegister">Interface fuer die Implementierung</typeparam>
        /// <param name="instance">Instanz</param>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        public void RegisterTypeInstance<TRegister>(TRegister instance)
        {
            if (StrictMode && _msServiceProvider != null)
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }

            // TRegister is inferred from the argument's static type, so a variable declared as
            // IFoo registers the object under IFoo even if its runtime type is a class.
            Container.RegisterInstance(instance);


            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                // Singleton on the Microsoft side, resolved from LightInject, so both containers
                // hand out the same registered object.
                _fallbackServiceDescriptors.AddSingleton(typeof(TRegister), sp =>
                {
                    return Container.GetInstance<TRegister>();
                });
            }
        }

        /// <summary>
        /// Registriert eine bereits instanzierte Implementierung
        /// </summary>
        /// <param name="instance">Instanz</param>
        /// <param name="implementationType">Implementierung die registriert wird</param>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        public void RegisterTypeInstance(Type implementationType, object instance)
        {
            if (StrictMode && _msServiceProvider != null)
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }

            // Here the service type comes from implementationType, not from the argument's
            // compile-time type.
            Container.RegisterInstance(implementationType, instance);


            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                _fallbackServiceDescriptors.AddSingleton(implementationType, sp =>
                {
                    return Container.GetInstance(implementationType);
                });
            }
        }

        /// <summary>
        /// Registriert ein Interface auf eine Implementierung per Singleton-Pattern
        /// </summary>
        /// <typeparam name="TRegister">Interface welches Implementiert wird</typeparam>
        /// <typeparam name="TImplementation">Implementierung die registriert wird</typeparam>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        public void RegisterTypeInstance<TRegister, TImplementation>()
            where TImplementation : TRegister
        {
            if (StrictMode && _msServiceProvider != null)
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }

            // Lazy loading is done on first use of creation; the inner call queues the one
            // singleton descriptor.
            RegisterTypeInstance<TRegister, TImplementation>(false);
        }

        /// <summary>
        /// Registriert ein Interface auf eine Implementierung per Singleton-Pattern
        /// </summary>
        /// <typeparam name="TRegister">Interface welches Implementiert wird</typeparam>
        /// <typeparam name="TImplementation">Implementierung die registriert wird</typeparam>
        /// <param name="immediateCreation">Üp die instanzierung des Services bereits jetzt erfolgen soll</param>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        public void RegisterTypeInstance<TRegister, TImplementation>(bool immediateCreation)
            where TImplementation : TRegister
        {
            if (StrictMode && _msServiceProvider != null)
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }

            // PerContainerLifetime makes this a singleton: LightInject creates one TImplementation
            // and reuses it for every request.
            Container.Register<TRegister, TImplementation>(new PerContainerLifetime());
            TypeMap<TRegister>.ImplementingType = typeof(TImplementation);

            if (immediateCreation)
            {
                // Resolving now runs the constructor immediately, so construction errors surface
                // at registration time; the result is discarded because LightInject keeps the
                // instance.
                Container.GetInstance<TRegister>();
            }

            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                // Both containers return the one LightInject instance, since the Microsoft
                // singleton factory delegates to it.
                _fallbackServiceDescriptors.AddSingleton(typeof(TRegister), sp =>
                {
                    return Container.GetInstance<TRegister>();
                });
            }
        }

        /// <summary>
        /// Registriert die rollenbasierte Implementierung eines Interfaces.
        /// </summary>
        /// <param name="registerType">Rolle, die provided werden soll</param>
        /// <param name="implementingType">Implementierung der Rolle</param>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        /// <note>Diese Methode ist nur für <see cref="ModuleProvider"/> und <see cref="TypeContainer"/> vorgesehen.</note>
        public void RegisterType(Type registerType, Type implementingType)
        {
            if (StrictMode && _msServiceProvider != null)
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }

            Container.Register(registerType, implementingType);


            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                // A non-generic service gets a factory that resolves through LightInject. Generic
                // service types get a plain type-to-type descriptor, which the Microsoft provider
                // constructs itself. Open generic definitions cannot use a factory descriptor
                // there.
                if(!registerType.IsGenericType)
                {
                    _fallbackServiceDescriptors.AddTransient(registerType, sp =>
                    {
                        return Container.GetInstance(registerType);
                    });
                }
                else
                {
                    _fallbackServiceDescriptors.AddTransient(registerType, implementingType);
                }
                
            }

            Debug.WriteLine("RoleRegistration({0}, {1})", registerType.AssemblyQualifiedName, implementingType.AssemblyQualifiedName);
        }

        /// <summary>
        /// Registriert die benannte rollenbasierte Implementierung eines Interfaces.
        /// </summary>
        /// <param name="registerType">Rolle, die provided werden soll</param>
        /// <param name="implementingType">Implementierung der Rolle</param>
        /// <param name="registrationName">Name zur eindeutigen Registrierung mehrerer Singletons</param>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        /// <note>Diese Methode ist nur für <see cref="ModuleProvider"/> und <see cref="TypeContainer"/> vorgesehen.</note>
        public void RegisterType(Type registerType, Type implementingType, string registrationName)
        {
            if (StrictMode && _msServiceProvider != null)
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }

            // Named registration; the name lets several implementations of registerType exist side
            // by side.
            Container.Register(registerType, implementingType, registrationName);


            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                // Unlike the unnamed overload, this branches on IsGenericTypeDefinition, so closed
                // generic types take the LightInject-backed factory and only open definitions get
                // the type mapping.
                if (!registerType.IsGenericTypeDefinition)
                {
                    _fallbackServiceDescriptors.AddKeyedTransient(registerType, registrationName, ((sp, key) =>
                    {
                        return Container.GetInstance(registerType, key?.ToString());
                    }));
                }
                else
                {
                    _fallbackServiceDescriptors.AddKeyedTransient(registerType, registrationName, implementingType);
                }
            }

            Debug.WriteLine("RoleRegistration({0}, {1})", registerType.AssemblyQualifiedName, implementingType.AssemblyQualifiedName);
        }

        /// <summary>
        /// Nutzt alle verfügbaren Interface-Registrierungen des Typs und mappt die Implementierung auf die Interfaces
        /// </summary>
        /// <param name="implementationToResolve">Implementierung</param>
        /// <param name="interfacesToRegister">Auflösbare Interfaces</param>
        /// <exception cref="InvalidOperationException">Es wurde bereits ein ServiceProvider erzeugt.</exception>
        /// <note>Diese Methode ist nur für <see cref="ModuleProvider"/> und <see cref="TypeContainer"/> vorgesehen.</note>
        public void RegisterTypeAll(
            Type implementationToResolve,
            List<Type> interfacesToRegister,
            bool useTypeNameAsRegistrationName)
        {
            // With StrictMode set, the whole batch is rejected before anything is registered once
            // a provider exists.
            if (StrictMode && _msServiceProvider != null)
            {
                throw new InvalidOperationException("Es wurde bereits ein ServiceProvider erzeugt, es dürfen keine Services registriert werden.");
            }


            //explizite Registrierung bleibt außer Frage & hat oberste Zuweisungspriorität.
            if (!interfacesToRegister.Contains(implementationToResolve))
            {
                // This mutates the caller's list, so the implementation also becomes resolvable
                // under its own type.
                interfacesToRegister.Add(implementationToResolve);
            }

            // Each entry is registered by name. A pair in which exactly one side is an open
            // generic definition is skipped without notice. With useTypeNameAsRegistrationName,
            // every entry shares the implementation's simple Name, such as "Foo" or "Foo`1".
            // Otherwise each name is "{interface}_{implementation}" built from Type.ToString, for
            // example "My.IFoo_My.Foo", so every pair gets a distinct name.
            foreach (var @interface in interfacesToRegister)
            {
                if (useTypeNameAsRegistrationName)
                {
                    if (@interface.IsGenericTypeDefinition)
                    {
                        if (implementationToResolve.IsGenericTypeDefinition)
                        {
                            // GetGenericTypeDefinition on a type that is already a definition
                            // returns that same type.
                            RegisterType(
                                @interface.GetGenericTypeDefinition(),
                                implementationToResolve.GetGenericTypeDefinition(),
                                implementationToResolve.Name);
                        }
                    }
                    else
                    {
                        if (!implementationToResolve.IsGenericTypeDefinition)
                        {
                            RegisterType(@interface, implementationToResolve, implementationToResolve.Name);
                        }
                    }
                }
                else
                {
                    if (@interface.IsGenericTypeDefinition)
                    {
                        if (implementationToResolve.IsGenericTypeDefinition)
                        {
                            RegisterType(@interface.GetGenericTypeDefinition(),
                                implementationToResolve.GetGenericTypeDefinition(),
                                string.Format(CultureInfo.InvariantCulture, "{0}_{1}", @interface, implementationToResolve));
                        }
                    }
                    else
                    {
                        if (!implementationToResolve.IsGenericTypeDefinition)
                        {
                            RegisterType(@interface, implementationToResolve, string.Format(CultureInfo.InvariantCulture, "{0}_{1}", @interface, implementationToResolve));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Privates Mapping auf die Implementierungen
        /// </summary>
        /// <remarks> Grund hierfür ist das Overriden der originären Registrierungen im Container. </remarks>
        /// <node>Diese Methode ist nur für <see cref="ModuleProvider"/> und <see cref="TypeContainer"/> vorgesehen.</node>
        private static class TypeMap<TRegisteredType>
        {
            /// <summary>
            /// A static field of a generic class, so every closed TypeMap&lt;T&gt; has its own
            /// slot; TypeMap&lt;IFoo&gt; and TypeMap&lt;IBar&gt; never share a value.
            /// </summary>
            public static Type ImplementingType;
        }

        /// <summary>
        /// Registriert einen Type
        /// </summary>
        public void RegisterType<TRegister>()
        {
            // Registers TRegister as its own implementation. There is no StrictMode check and no
            // TypeMap entry, so GetImplementingType is not updated.
            Container.Register<TRegister>();

            if (_msServiceProvider is null && !ServiceCollection.IsReadOnly)
            {
                _fallbackServiceDescriptors.AddTransient(typeof(TRegister), sp =>
                {
                    return Container.GetInstance(typeof(TRegister));
                });
            }
        }
    }
}
