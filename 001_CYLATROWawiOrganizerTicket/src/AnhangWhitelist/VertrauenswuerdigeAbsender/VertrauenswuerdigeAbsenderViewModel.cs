using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;

/// <inheritdoc/>
public class VertrauenswuerdigeAbsenderViewModel : WawiViewModelBase
{
    /// <summary>
    /// The flag is read and written on the aggregate directly, so this ViewModel never keeps its
    /// own copy of it.
    /// </summary>
    private readonly IAnhangWhitelistAggregate _aggregate;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="aggregate"></param>
    /// <param name="managedSendersListViewModel"></param>
    /// <param name="addRowCommand"></param>
    /// <param name="removeRowCommand"></param>
    /// <param name="verfuegbareAbsenderTypen"></param>
    public VertrauenswuerdigeAbsenderViewModel(IAnhangWhitelistAggregate aggregate, IListViewModel<VertrauenswuerdigerAbsenderViewModel> managedSendersListViewModel, AddVertrauenswuerdigenAbsenderCommand addRowCommand, RemoveVertrauenswuerdigenAbsenderCommand removeRowCommand, ObservableCollection<AbsenderTypViewModel> verfuegbareAbsenderTypen)
    {
        _aggregate = aggregate;
        ManagedSendersListViewModel = managedSendersListViewModel;
        AddRowCommand = addRowCommand;
        RemoveRowCommand = removeRowCommand;
        VerfuegbareAbsenderTypen = verfuegbareAbsenderTypen;
    }

    /// <summary>
    /// Das ListView für die vertrauenswürdigen Absender
    /// </summary>
    public IListViewModel<VertrauenswuerdigerAbsenderViewModel> ManagedSendersListViewModel { get; }

    /// <summary>
    /// Zum hinzufügen von Zeilen im ListView
    /// </summary>
    public AddVertrauenswuerdigenAbsenderCommand AddRowCommand { get; }
        
    /// <summary>
    /// Zum Entfernen von Zeilen im ListView
    /// </summary>
    public RemoveVertrauenswuerdigenAbsenderCommand RemoveRowCommand { get; }
    
    /// <summary>
    /// Auswahlmöglichkeiten für den Absendertyp
    /// </summary>
    public ObservableCollection<AbsenderTypViewModel> VerfuegbareAbsenderTypen { get; }
        
    /// <summary>
    /// Das Flag "Nur verwaltete Absender zulassen"
    ///
    /// Siehe <see cref="IAnhangWhitelistAggregate.IstVertrauenswuerdigeAbsenderAktiv"/>
    ///
    /// Auf der Domäne gelten Validierungen, ob der Wert überhaupt geändert werden darf und ob weitere Aktionen
    /// aufgrund der Änderung angestoßen werden müssen.
    ///
    /// Daher muss der Setter auf der Domäne aufrufen statt sich um die Internals selbst zu kümmern.
    /// </summary>
    public bool AllowManagedSendersOnly
    {
        // With no backing field, change notification is raised only for changes made through this
        // setter.
        get => _aggregate.IstVertrauenswuerdigeAbsenderAktiv;
        set
        {
            // If the domain refuses the value, nothing changes and no notification is raised.
            if (_aggregate.CanUpdateVertrauenswuerdigeAbsenderGlobalAktiv(value))
            {
                //Immer die Domäne callen, wenn die UI-Property genutzt werden soll
                _aggregate.UpdateVertrauenswuerdigeAbsenderGlobalAktiv(value);
                // The getter reads the aggregate, so this notification makes bindings fetch the
                // value that is now stored there.
                RaisePropertyChanged(nameof(AllowManagedSendersOnly));
                // Both row commands depend on this flag in CanExecute. Without re-querying them
                // after each accepted change, the add and remove buttons would keep their old
                // enabled state.
                AddRowCommand.RaiseCanExecuteChanged();
                RemoveRowCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
