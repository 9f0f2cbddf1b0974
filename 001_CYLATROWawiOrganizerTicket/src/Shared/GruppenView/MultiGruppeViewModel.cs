using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenView;

/// <summary>The groups of one ticket, shown side by side as tags.</summary>
public sealed class MultiGruppeViewModel : WawiViewModelBase
{
    public MultiGruppeViewModel(ObservableDataSource<GruppeViewModel> gruppen)
    {
        Gruppen = gruppen;
    }

    public ObservableDataSource<GruppeViewModel> Gruppen { get; }
}
