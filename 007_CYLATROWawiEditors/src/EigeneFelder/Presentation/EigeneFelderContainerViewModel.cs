/*
 * Holds the field groups that the container view binds to. Only code in this assembly can replace
 * the collection, and the controller does so on each assign.
 */
using System.Collections.ObjectModel;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal sealed class EigeneFelderContainerViewModel : DeprecatedViewModelBase
{
    private ObservableCollection<EigeneFelderGruppeViewModel> _felderGruppen = [];

    public ObservableCollection<EigeneFelderGruppeViewModel> FelderGruppen
    {
        get => _felderGruppen;
        internal set => SetField(ref _felderGruppen, value);
    }
}
