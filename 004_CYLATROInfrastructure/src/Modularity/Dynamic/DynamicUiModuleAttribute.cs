/*
 * Exports the decorated class to MEF under the IDynamicUiModule contract, which
 * ImportUiModulesAsync requests.
 */
using System;
using System.ComponentModel.Composition;

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DynamicUiModuleAttribute : ExportAttribute
    {
        public DynamicUiModuleAttribute()
            : base(typeof(IDynamicUiModule))
        {
        }
    }
}
