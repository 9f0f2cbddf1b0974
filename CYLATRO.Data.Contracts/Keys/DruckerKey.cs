/*
 * Identifies a printer by its name rather than an int. The name is its only identity component, so
 * two keys with equal names are equal.
 */
using System.Collections.Generic;

namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// A printer, named by its printer name.
    /// </summary>
    public class DruckerKey : IdentityKeyBase<DruckerKey>
    {
        /// <summary>
        /// This key has no name, so IsNew reports it as new.
        /// </summary>
        public DruckerKey()
        {
        }

        public DruckerKey(string druckerName)
        {
            DruckerName = druckerName;
        }

        public string DruckerName { get; }

        public override bool IsNew() => string.IsNullOrEmpty(DruckerName);

        protected override IEnumerable<object> GetIdentityComponents()
        {
            yield return DruckerName;
        }
    }
}
