using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Identity.Abstractions
{
    /// <summary>
    /// A client (Mandant) the program is connected to.
    /// </summary>
    public class MandantKey : SimpleIdentityKeyBase<MandantKey>
    {
        public MandantKey()
        {
        }

        public MandantKey(int key) : base(key)
        {
        }

        public int kMandant => Identifier;
    }
}
