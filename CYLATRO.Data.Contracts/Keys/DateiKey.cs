/*
 * Typed key for a Datei row; kDatei exposes the base class's Identifier.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class DateiKey : SimpleIdentityKeyBase<DateiKey>
    {
        public DateiKey()
        {
        }

        public DateiKey(int key) : base(key)
        {
        }

        public int kDatei => Identifier;
    }
}
