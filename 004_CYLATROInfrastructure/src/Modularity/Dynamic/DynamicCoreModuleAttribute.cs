/*
 * Marks a class for MEF export under the IDynamicCoreModule contract, so composition can discover
 * it as a module.
 */
namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    using System;
    using System.ComponentModel.Composition;

    [AttributeUsage(AttributeTargets.Class)]
    public class DynamicCoreModuleAttribute : ExportAttribute
    {
        public DynamicCoreModuleAttribute()
            : base(typeof(IDynamicCoreModule))
        {
        }
    }
}
