/*
 * Typed key for an AuftragStornogrund row; kAuftragStornogrund exposes the base class's
 * Identifier, keeping it apart by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class AuftragStornogrundKey : SimpleIdentityKeyBase<AuftragStornogrundKey>
    {
        public AuftragStornogrundKey()
        {
        }

        public AuftragStornogrundKey(int key) : base(key)
        {
        }

        public int kAuftragStornogrund => Identifier;
    }
}
