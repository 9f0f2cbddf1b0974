using System.Collections.Generic;

namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// Names one list layout (stored as cName in dbo.tUserLayout); the display name only labels it
    /// in dialogs and is no part of its identity.
    /// </summary>
    public class ListViewLayoutKey : IdentityKeyBase<ListViewLayoutKey>
    {
        public ListViewLayoutKey(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; }

        public string DisplayName { get; }

        public override bool IsNew() => string.IsNullOrEmpty(Name);

        protected override IEnumerable<object> GetIdentityComponents()
        {
            yield return Name;
        }
    }
}
