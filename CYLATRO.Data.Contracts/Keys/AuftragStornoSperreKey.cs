/*
 * Typed key for an AuftragStornoSperre row; kAuftragStornoSperre exposes the base class's
 * Identifier, keeping it apart by type.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class AuftragStornoSperreKey : SimpleIdentityKeyBase<AuftragStornoSperreKey>
    {
        public AuftragStornoSperreKey()
        {
        }

        public AuftragStornoSperreKey(int key) : base(key)
        {
        }

        public int kAuftragStornoSperre => Identifier;
    }
}
