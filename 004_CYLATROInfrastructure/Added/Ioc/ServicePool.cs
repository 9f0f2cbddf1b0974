/*
 * Presents the process-wide container as a pool: registering, resolving, creating and the raw
 * service descriptor list all forward to DiContainer.Instance, which is read anew on each call.
 * The class holds no fields, so every ServicePool, including the fallback that InstanceResolver
 * creates, works on the same registrations, and a type registered through one is visible through
 * any other. The IServiceCollection members act on the container itself, seen as a collection of
 * ServiceDescriptor, so Add, Remove or the indexer change that shared list, not a copy.
 */
using System.Collections;
using LightInject;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Ioc
{
    /// <summary>
    /// The service pool of the process: every call goes to <see cref="DiContainer.Instance"/>, so
    /// all pools see the same registrations.
    /// </summary>
    public class ServicePool : IServicePool
    {
        /// <summary>
        /// Read on each access rather than stored, so the pool always uses whatever
        /// DiContainer.Instance returns at call time.
        /// </summary>
        private static DiContainer Container => DiContainer.Instance;

        /// <summary>
        /// The same container object typed as IServiceCollection, so the list members below reach
        /// its descriptor list.
        /// </summary>
        private static IServiceCollection Services => Container;

        /// <summary>
        /// Asks the shared container, so the answer is the same for every pool.
        /// </summary>
        public bool IsAvailable => Container.IsAvailable;

        public bool TryGetInstance<TInstance>(out TInstance instance) where TInstance : class => Container.TryGetInstance(out instance);

        public bool IsTypeRegistered<TInstance>() where TInstance : class => Container.IsTypeRegistered<TInstance>();

        public bool IsTypeRegistered(Type type) => Container.IsTypeRegistered(type);

        public TInstance GetInstance<TInstance>() where TInstance : class => Container.GetInstance<TInstance>();

        public TInstance GetInstance<TInstance>(string instanceName) where TInstance : class => Container.GetInstance<TInstance>(instanceName);

        public object GetInstance(Type type) => Container.GetInstance(type);

        public IEnumerable<object> GetAllInstances(Type type) => Container.GetAllInstances(type);

        public IEnumerable<TInstance> GetAllInstances<TInstance>() where TInstance : class => Container.GetAllInstances<TInstance>();

        public object CreateInstance(Type objectType) => Container.CreateInstance(objectType);

        public TInstance CreateInstance<TInstance>() where TInstance : class => Container.CreateInstance<TInstance>();

        public void RegisterType<TRegister>() => Container.RegisterType<TRegister>();

        public void RegisterType<TRegister, TImplementation>() where TImplementation : TRegister => Container.RegisterType<TRegister, TImplementation>();

#pragma warning disable CS0618
        public void RegisterType<TRegister, TImplementation>(string registrationName) where TImplementation : TRegister => Container.RegisterType<TRegister, TImplementation>(registrationName);
#pragma warning restore CS0618

        /// <summary>
        /// The factory is passed on unchanged; what it receives as IInstanceResolver is decided by
        /// the container.
        /// </summary>
        public void RegisterType<TRegister>(Func<IInstanceResolver, TRegister> factory) => Container.RegisterType(factory);

        public void RegisterType(Type registerType, Type implementingType) => Container.RegisterType(registerType, implementingType);

        public void RegisterType(Type registerType, Type implementingType, string registrationName) => Container.RegisterType(registerType, implementingType, registrationName);

        public void RegisterTypeInstance<TRegister>(TRegister instance) => Container.RegisterTypeInstance(instance);

        public void RegisterTypeInstance<TRegister>(Func<IServiceFactory, TRegister> factory) => Container.RegisterTypeInstance(factory);

        public void RegisterTypeInstance(Type implementationType, object instance) => Container.RegisterTypeInstance(implementationType, instance);

        public void RegisterTypeInstance<TRegister, TImplementation>() where TImplementation : TRegister => Container.RegisterTypeInstance<TRegister, TImplementation>();

        public void RegisterTypeInstance<TRegister, TImplementation>(bool immediateCreation) where TImplementation : TRegister => Container.RegisterTypeInstance<TRegister, TImplementation>(immediateCreation);

        public void RegisterTypeAll(Type implementationToResolve, List<Type> interfacesToRegister, bool useTypeNameAsRegistrationName) => Container.RegisterTypeAll(implementationToResolve, interfacesToRegister, useTypeNameAsRegistrationName);

        /// <summary>
        /// Setting by index replaces the descriptor at that position in the shared list.
        /// </summary>
        public ServiceDescriptor this[int index] { get => Services[index]; set => Services[index] = value; }

        public int Count => Services.Count;

        public bool IsReadOnly => Services.IsReadOnly;

        public void Add(ServiceDescriptor item) => Services.Add(item);

        /// <summary>
        /// Clear empties the shared container's descriptor list for every pool at once.
        /// </summary>
        public void Clear() => Services.Clear();

        public bool Contains(ServiceDescriptor item) => Services.Contains(item);

        public void CopyTo(ServiceDescriptor[] array, int arrayIndex) => Services.CopyTo(array, arrayIndex);

        public IEnumerator<ServiceDescriptor> GetEnumerator() => Services.GetEnumerator();

        public int IndexOf(ServiceDescriptor item) => Services.IndexOf(item);

        public void Insert(int index, ServiceDescriptor item) => Services.Insert(index, item);

        public bool Remove(ServiceDescriptor item) => Services.Remove(item);

        public void RemoveAt(int index) => Services.RemoveAt(index);

        /// <summary>
        /// The non-generic enumerator reuses the generic one, so both walk the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
