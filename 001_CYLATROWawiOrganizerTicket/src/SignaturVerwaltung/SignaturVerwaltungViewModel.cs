using System.Collections.ObjectModel;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;

namespace CYLATRO.Wawi.Organizer.Ticket.SignaturVerwaltung;

/// <summary>The signature settings: whose signature (admins may pick a user), for which outgoing mailbox, and its text.</summary>
public sealed class SignaturVerwaltungViewModel : WawiViewModelBase
{
    private AgentModel _selectedBenutzer;
    private PostfachViewModel _selectedPostfach;
    private string _signatur;

    internal event EventHandler SelectionChanged;

    public ObservableCollection<AgentModel> Benutzer { get; } = new();

    public ObservableCollection<PostfachViewModel> Postfaecher { get; } = new();

    /// <summary>Only administrators edit the signatures of other users.</summary>
    public bool IsBenutzerAuswahlEnabled { get; internal set; }

    public AgentModel SelectedBenutzer
    {
        get => _selectedBenutzer;
        set
        {
            if (SetField(ref _selectedBenutzer, value))
            {
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public PostfachViewModel SelectedPostfach
    {
        get => _selectedPostfach;
        set
        {
            if (SetField(ref _selectedPostfach, value))
            {
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The HTML of the signature of the selected user and mailbox.</summary>
    public string Signatur
    {
        get => _signatur;
        set => SetField(ref _signatur, value);
    }
}
