using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer;

/// <summary>The left pane of the service desk: the user's saved filters, the group tree and the paper bin switch.</summary>
public sealed class FilteringContainerViewModel : WawiViewModelBase
{
    private bool _isPaperbinRequested;

    public FilteringContainerViewModel(FilterQuickSelectionViewModel filterQuickSelectionViewModel, GruppenTreeViewModel gruppenTreeViewModel)
    {
        FilterQuickSelectionViewModel = filterQuickSelectionViewModel;
        GruppenTreeViewModel = gruppenTreeViewModel;
    }

    internal event EventHandler<bool> PaperbinRequestedChanged;

    public FilterQuickSelectionViewModel FilterQuickSelectionViewModel { get; }

    public GruppenTreeViewModel GruppenTreeViewModel { get; }

    /// <summary>The paper bin is shown in place of the groups' tickets.</summary>
    public bool IsPaperbinRequested
    {
        get => _isPaperbinRequested;
        set
        {
            if (SetField(ref _isPaperbinRequested, value))
            {
                PaperbinRequestedChanged?.Invoke(this, value);
            }
        }
    }
}
