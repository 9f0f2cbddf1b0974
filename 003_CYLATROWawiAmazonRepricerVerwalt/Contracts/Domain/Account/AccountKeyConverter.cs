using CYLATRO.Shared.Converters;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account
{
    /// <summary>
    /// Maps an <see cref="AccountKey"/> to the int column kUser and back.
    /// </summary>
    public sealed class AccountKeyConverter : ValueConverterBase<AccountKey, int>
    {
        protected override int Convert(AccountKey value)
        {
            return value.kUser;
        }

        protected override AccountKey ConvertBack(int value)
        {
            return new AccountKey(value);
        }
    }
}
