/*
 * Converts a UserLayoutKey to its integer kUserLayout value and rebuilds the key from a stored
 * integer.
 */
using CYLATRO.Shared.Converters;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.ListView.Repository;

public sealed class UserLayoutKeyConverter : ValueConverterBase<UserLayoutKey, int>
{
    protected override int Convert(UserLayoutKey value)
    {
        return value.kUserLayout;
    }

    protected override UserLayoutKey ConvertBack(int value)
    {
        return new UserLayoutKey(value);
    }
}
