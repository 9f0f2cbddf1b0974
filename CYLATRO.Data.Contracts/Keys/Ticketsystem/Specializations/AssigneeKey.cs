namespace CYLATRO.Data.Contracts.Keys.Ticketsystem.Specializations
{
    /// <summary>The user a ticket is assigned to, by the user's key (kBenutzer).</summary>
    public class AssigneeKey : SimpleIdentityKeyBase<AssigneeKey>
    {
        public AssigneeKey()
        {
        }

        public AssigneeKey(int key) : base(key)
        {
        }

        public int kBenutzer => Identifier;

        /// <summary>True when the user key names the same user.</summary>
        public bool Equals(BenutzerKey benutzerKey) => benutzerKey is not null && benutzerKey.Identifier == Identifier;

        public static implicit operator AssigneeKey(BenutzerKey benutzerKey) => benutzerKey is null ? null : new AssigneeKey(benutzerKey.Identifier);
    }
}
