/*
 * Stores a NugetVersion as its string form and parses it back. Null, empty or unparsable strings
 * read back as null instead of throwing.
 */
using CYLATRO.Shared.Converters;
using CYLATRO.Shared.Versioning;

namespace CYLATRO.Framework.Database.Converter;

public sealed class NugetVersionConverter : ValueConverterBase<NugetVersion, string>
{
    protected override string? Convert(NugetVersion? value)
    {
        return value == null ? null : value.ToString();
    }

    protected override NugetVersion? ConvertBack(string? value)
    {
        if (!string.IsNullOrEmpty(value) && NugetVersion.TryParse(value, out var result))
        {
            return result;
        }

        return null;
    }
}
