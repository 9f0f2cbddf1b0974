/*
 * Bundles the custom-field definitions with the country list, the two inputs EigeneFelderMapper
 * needs besides the stored values. Both lists are kept as the references given.
 */
using System.Collections.Generic;
using CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal sealed class EigeneFelderSessionData
{
    public EigeneFelderSessionData(IList<EigenesFeldMetadata> eigeneFelder, IList<string> laenderlist)
    {
        EigeneFelder = eigeneFelder;
        Laenderlist = laenderlist;
    }

    public IList<EigenesFeldMetadata> EigeneFelder { get; }

    public IList<string> Laenderlist { get; }
}
