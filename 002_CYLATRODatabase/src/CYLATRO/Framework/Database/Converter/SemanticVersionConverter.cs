/*
 * Stores a SemVersion as its string form and parses it back. Null, empty or unparsable strings
 * read back as null, not an exception.
 */
using CYLATRO.Shared.Converters;
using CYLATRO.Shared.Versioning;

namespace CYLATRO.Framework.Database.Converter;

public sealed class SemanticVersionConverter : ValueConverterBase<SemVersion, string>
{
    protected override string? Convert(SemVersion? value)
    {
        return value == null ? null : value.ToString();
    }

    protected override SemVersion? ConvertBack(string? value)
    {
        if (!string.IsNullOrEmpty(value) && SemVersion.TryParse(value, out var result))
        {
            return result;
        }

        return null;
    }
}
