/*
 * Typed int key; kUserLayout reads Identifier, and the parameterless constructor leaves it 0, so
 * IsNew returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    /// <summary>
    /// A row of dbo.tUserLayout.
    /// </summary>
    public class UserLayoutKey : SimpleIdentityKeyBase<UserLayoutKey>
    {
        public UserLayoutKey()
        {
        }

        public UserLayoutKey(int key) : base(key)
        {
        }

        public int kUserLayout => Identifier;
    }
}
