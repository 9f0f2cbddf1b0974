/*
 * Converts a BenutzerKey to its integer kBenutzer value for storage and back, so user key columns
 * can be read and written as plain integers.
 */
using CYLATRO.Identity.Abstractions;
using CYLATRO.Shared.Converters;
using CYLATRO.Keys;
using System;
using CYLATRO.Shared.Extensions;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.ListView.Repository;

public sealed class BenutzerKeyConverter : ValueConverterBase<BenutzerKey, int>
{
    protected override int Convert(BenutzerKey benutzerKey)
    {
        // The key is passed to CodeGuard.ArgumentNotNull before kBenutzer is read.
        CodeGuard.ArgumentNotNull(benutzerKey);
        return benutzerKey.kBenutzer;
    }

    protected override BenutzerKey ConvertBack(int kBenutzer)
    {
        return new BenutzerKey(kBenutzer);
    }
}
