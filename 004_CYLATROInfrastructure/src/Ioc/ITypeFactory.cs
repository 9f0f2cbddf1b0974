/*
 * Declares creation of object instances from a runtime Type or a generic class type.
 */
using System;

namespace CYLATRO.Infrastructure.Ioc
{
    public interface ITypeFactory
    {
        #region Public

        object CreateInstance(Type objectType);

        TInstance CreateInstance<TInstance>()
            where TInstance : class;

        #endregion
    }
}
