/*
 * Declares pairing of view types with view model types, one pair or an assembly.
 */
using System;
using System.Reflection;

namespace CYLATRO.Infrastructure.Modularity
{
    public interface IDataTemplateRegistry
    {
        #region Public

        bool RegisterAssembly(Assembly assembly);

        void Register(Type viewType, Type viewModelType);

        #endregion
    }
}
