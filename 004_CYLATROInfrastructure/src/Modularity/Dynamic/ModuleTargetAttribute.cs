/*
 * Marks a module class with the application IDs it serves; it can be repeated, and Guid.Parse
 * throws unless the string is a valid Guid.
 */
using System;

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ModuleTargetAttribute : Attribute
    {
        public ModuleTargetAttribute(string applicationId)
        {
            this.ApplicationId = Guid.Parse(applicationId);
        }

        public Guid ApplicationId { get; }
    }
}
