/*
 * Declares lookups for resolved instances by generic type, runtime Type or name, with checks for
 * availability and registration.
 */
using System;
using System.Collections.Generic;

namespace CYLATRO.Infrastructure.Ioc
{
    public interface IDependencyResolver
    {
        #region Properties

        bool IsAvailable { get; }

        #endregion

        #region Public

        /// <summary>
        /// Success comes back in the return value and the instance in the out parameter, so callers
        /// can branch on one call.
        /// </summary>
        bool TryGetInstance<TInstance>(out TInstance instance)
            where TInstance : class;

        bool IsTypeRegistered<TInstance>()
            where TInstance : class;

        bool IsTypeRegistered(Type type);

        TInstance GetInstance<TInstance>()
            where TInstance : class;

        TInstance GetInstance<TInstance>(string instanceName)
            where TInstance : class;

        object GetInstance(Type type);

        IEnumerable<object> GetAllInstances(Type type);

        IEnumerable<TInstance> GetAllInstances<TInstance>()
            where TInstance : class;

        #endregion
    }
}
