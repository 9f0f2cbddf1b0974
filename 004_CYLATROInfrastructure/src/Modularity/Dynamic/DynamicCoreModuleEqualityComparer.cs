/*
 * Counts two modules as equal when their runtime types match. Two nulls are equal; a null and a
 * module are not.
 */
namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    using System.Collections.Generic;

    internal class DynamicCoreModuleEqualityComparer : EqualityComparer<IDynamicCoreModule>
    {
        public override bool Equals(IDynamicCoreModule? x, IDynamicCoreModule? y)
        {
            return x?.GetType() == y?.GetType();
        }

        public override int GetHashCode(IDynamicCoreModule obj)
        {
            return obj.GetType().GetHashCode();
        }
    }
}
