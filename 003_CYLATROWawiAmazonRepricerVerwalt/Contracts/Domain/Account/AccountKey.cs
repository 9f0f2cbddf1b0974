using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account
{
    /// <summary>
    /// Key of a seller account (dbo.pf_user.kUser).
    /// </summary>
    public class AccountKey : SimpleIdentityKeyBase<AccountKey>
    {
        public AccountKey()
        {
        }

        public AccountKey(int key) : base(key)
        {
        }

        public int kUser => Identifier;
    }
}
