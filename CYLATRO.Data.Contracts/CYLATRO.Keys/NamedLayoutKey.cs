using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Keys
{
    /// <summary>
    /// A layout by its stored name (cName in dbo.tUserLayout).
    /// </summary>
    public class NamedLayoutKey : IdentityKeyBase<NamedLayoutKey>
    {
        public NamedLayoutKey(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override bool IsNew() => string.IsNullOrEmpty(Name);

        protected override IEnumerable<object> GetIdentityComponents()
        {
            yield return Name;
        }
    }
}
