/*
 * Holds the state of the group visibility dialog: the list of ticket groups, the chosen group, and
 * two user group lists handed in from outside together with the add and remove commands. Setting
 * SelectedGruppe raises SelectedGruppeChanged only when SetField reports a change. Anyone who
 * needs the chosen group should listen to that event rather than read the property once.
 * IstFuerAlleSichtbar is a flag that outside code sets.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Benutzergruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung;

/// <summary>The ticket groups, the user groups that see the selected one, and all user groups to add from.</summary>
public sealed class GruppenBerechtigungenViewModel : WawiViewModelBase
{
    private GruppeModel _selectedGruppe;
    private bool _istFuerAlleSichtbar;

    public GruppenBerechtigungenViewModel(BenutzergruppenViewModel sichtbarkeiten, BenutzergruppenViewModel benutzergruppen, ICommand hinzufuegenCommand, ICommand entfernenCommand)
    {
        Sichtbarkeiten = sichtbarkeiten;
        Benutzergruppen = benutzergruppen;
        HinzufuegenCommand = hinzufuegenCommand;
        EntfernenCommand = entfernenCommand;
    }

    public event EventHandler SelectedGruppeChanged;

    public ObservableCollection<GruppeModel> Gruppen { get; } = new();

    public GruppeModel SelectedGruppe
    {
        get => _selectedGruppe;
        set
        {
            // The event fires only when SetField returns true, so assigning the group that is
            // already selected notifies no one.
            if (SetField(ref _selectedGruppe, value))
            {
                SelectedGruppeChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public BenutzergruppenViewModel Sichtbarkeiten { get; }

    /// <summary>True when no user group is named for the selected group (then everyone sees it).</summary>
    public bool IstFuerAlleSichtbar
    {
        get => _istFuerAlleSichtbar;
        set => SetField(ref _istFuerAlleSichtbar, value);
    }

    public BenutzergruppenViewModel Benutzergruppen { get; }

    public ICommand HinzufuegenCommand { get; }

    public ICommand EntfernenCommand { get; }
}
