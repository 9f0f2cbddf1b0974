/*
 * Converts a NamedLayoutKey to its Name string for storage and rebuilds the key from a stored
 * name.
 */
using CYLATRO.Shared.Converters;
using CYLATRO.Keys;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.ListView.Repository;

public sealed class NamedLayoutKeyConverter : ValueConverterBase<NamedLayoutKey, string>
{
    protected override string Convert(NamedLayoutKey layoutKey)
    {
        // The key is passed to CodeGuard.ArgumentNotNull before Name is read.
        CodeGuard.ArgumentNotNull(layoutKey);
        return layoutKey.Name;
    }

    protected override NamedLayoutKey ConvertBack(string name)
    {
        return new NamedLayoutKey(name);
    }
}
