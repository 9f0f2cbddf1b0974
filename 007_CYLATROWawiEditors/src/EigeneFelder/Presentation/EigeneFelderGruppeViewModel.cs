/*
 * Names one group of custom fields and holds its members as a read-only list ordered by their
 * Sortierung values.
 */
using System.Collections.Generic;
using CYLATRO.Framework.Core.Tools.Linq;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal sealed class EigeneFelderGruppeViewModel : DeprecatedViewModelBase
{
    public EigeneFelderGruppeViewModel(
        string gruppeName,
        IEnumerable<EigenesFeldViewModel> eigeneFelder
    )
    {
        GruppeName = gruppeName;
        // Ordering uses the comparison-based OrderBy from the framework Linq tools, which compares
        // the Sortierung values of two fields.
        EigeneFelder = new List<EigenesFeldViewModel>(
            eigeneFelder.OrderBy((x, y) => x.Sortierung.CompareTo(y.Sortierung))
        ).AsReadOnly();
    }

    public string GruppeName { get; }
    public IReadOnlyList<EigenesFeldViewModel> EigeneFelder { get; }
}
