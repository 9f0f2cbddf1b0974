/*
 * Forwards every resolve and create call to one static resolver shared by all instances. Until
 * Initialize is called that is a lazily created ServicePool, and afterwards the resolver passed
 * in. Instances hold no state, so an InstanceResolver made before Initialize follows the switch.
 */
namespace CYLATRO.Infrastructure.Ioc
{
    /// <summary>
    /// Resolves through the pool handed to <see cref="Initialize"/> (the bootstrapper's), or
    /// through the process's <see cref="ServicePool"/> before that.
    /// </summary>
    public class InstanceResolver : IInstanceResolver
    {
        private static IInstanceResolver _current;

        /// <summary>
        /// Created on first use only if Initialize has not already set a resolver.
        /// </summary>
        private static IInstanceResolver Current => _current ??= new ServicePool();

        public static void Initialize(IInstanceResolver instanceResolver)
        {
            // A null resolver is refused; a later call replaces the earlier one for all instances.
            _current = instanceResolver ?? throw new ArgumentNullException(nameof(instanceResolver));
        }

        public bool IsAvailable => Current.IsAvailable;

        public bool TryGetInstance<TInstance>(out TInstance instance) where TInstance : class => Current.TryGetInstance(out instance);

        public bool IsTypeRegistered<TInstance>() where TInstance : class => Current.IsTypeRegistered<TInstance>();

        public bool IsTypeRegistered(Type type) => Current.IsTypeRegistered(type);

        public TInstance GetInstance<TInstance>() where TInstance : class => Current.GetInstance<TInstance>();

        public TInstance GetInstance<TInstance>(string instanceName) where TInstance : class => Current.GetInstance<TInstance>(instanceName);

        public object GetInstance(Type type) => Current.GetInstance(type);

        public IEnumerable<object> GetAllInstances(Type type) => Current.GetAllInstances(type);

        public IEnumerable<TInstance> GetAllInstances<TInstance>() where TInstance : class => Current.GetAllInstances<TInstance>();

        public object CreateInstance(Type objectType) => Current.CreateInstance(objectType);

        public TInstance CreateInstance<TInstance>() where TInstance : class => Current.CreateInstance<TInstance>();
    }
}
