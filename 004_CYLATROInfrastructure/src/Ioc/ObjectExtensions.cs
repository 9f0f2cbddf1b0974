/*
 * Supplies one lazily created ServicePool, kept in a static field and shared across the process,
 * as resolver, type factory, instance resolver and type registrar. The extension methods ignore
 * the object they are called on, so every caller gets the same pool, built on first access through
 * any property or method.
 */
namespace CYLATRO.Infrastructure.Ioc
{
    public static class ObjectExtensions
    {
        static IServicePool _servicePool;
        #region Properties
        public static IDependencyResolver DefaultDependencyResolver { get { return getPool(); } }
        public static ITypeFactory DefaulTypeFactory { get { return getPool(); } }
        public static IInstanceResolver DefaultInstanceResolver { get { return getPool(); } }
        #endregion

        #region METHODS

        private static IServicePool getPool()
        {
            return (_servicePool ?? (_servicePool = new ServicePool()));
        }
        public static IInstanceResolver GetInstanceResolver(this object obj)
        {
            return getPool();
        }

        public static IDependencyResolver GetDependencyResolver(this object obj)
        {
            return getPool();
        }

        public static ITypeFactory GetTypeFactory(this object obj)
        {
            return getPool();
        }

        public static ITypeRegistrar GetTypeRegistrar(this object obj)
        {
            return getPool();
        }
        #endregion
    }
}
