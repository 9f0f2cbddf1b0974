/*
 * Edits signatures for each pair of user and outgoing mailbox. On initialization it lists the
 * mailboxes and the users: admins get all agents for ConnectedMandantKey, other users only
 * themselves. It then selects the current user and the first mailbox. Each selection change stores
 * the text on screen in a dictionary keyed by the two identifiers and shows the text for the new
 * pair, fetching it from the service the first time. Save stores the last shown text too, writes
 * every cached pair, changed or not, and publishes a message on the hub.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Signatur;
using CYLATRO.Wawi.UserManagement.Contracts;
using Easy.MessageHub;

namespace CYLATRO.Wawi.Organizer.Ticket.SignaturVerwaltung;

/// <summary>
/// Edits the signatures per user and outgoing mailbox: changes are kept while the selection moves and written
/// together on <see cref="Save"/>, which tells the reply editors to reload their signatures.
/// </summary>
public sealed class SignaturVerwaltungController : WawiContentControllerBase<SignaturVerwaltungViewModel>
{
    private readonly IUserAccountService _userAccountService;
    private readonly IMessageHub _messageHub;
    private readonly SignaturVerwaltungService _signaturService;
    /// <summary>
    /// Holds one text for each (user identifier, mailbox identifier) pair shown since the dialog
    /// opened, edited or not. This is exactly the set that Save writes.
    /// </summary>
    private readonly Dictionary<(int Benutzer, int Ausgangskanal), string> _signaturen = new();
    /// <summary>
    /// The pair whose text is currently in ViewModel.Signatur; null before the first selection and
    /// whenever no mailbox is selected.
    /// </summary>
    private (int Benutzer, int Ausgangskanal)? _shown;

    public SignaturVerwaltungController(IUserAccountService userAccountService, IMessageHub messageHub, SignaturVerwaltungService signaturService)
    {
        _userAccountService = userAccountService;
        _messageHub = messageHub;
        _signaturService = signaturService;
        ViewModel = new SignaturVerwaltungViewModel();
        ViewModel.SelectionChanged += (_, _) => ShowSelectedSignatur();
    }

    /// <summary>
    /// Falls back to the current user when no user is selected.
    /// </summary>
    internal BenutzerKey SelectedBenutzerKey => ViewModel.SelectedBenutzer?.Key ?? _userAccountService.CurrentUser.BenutzerKey;

    protected override async Task OnInitializeAsync()
    {
        var currentUser = _userAccountService.CurrentUser;
        var postfaecher = await Task.Run(() => ExternalCommunicationService.GetAllSendChannels()).ConfigureAwait(true);
        // Only admins may pick another user. Everyone else gets a one-entry list with themselves,
        // and the user choice is disabled below.
        var benutzer = currentUser.UserIsAdmin
            ? await Task.Run(() => AgentService.GetAgents(_userAccountService.ConnectedMandantKey)).ConfigureAwait(true)
            : new List<AgentModel> { new AgentModel(currentUser.BenutzerKey, currentUser.UserDisplayName) };

        ViewModel.IsBenutzerAuswahlEnabled = currentUser.UserIsAdmin;
        foreach (var postfach in postfaecher)
        {
            ViewModel.Postfaecher.Add(new PostfachViewModel(new AusgangskanalKey(postfach.Key.Identifier), postfach.Name));
        }

        foreach (var agent in benutzer)
        {
            ViewModel.Benutzer.Add(agent);
        }

        // Prefers the current user; if that user is not in the list, the first entry is used, or
        // null when the list is empty.
        ViewModel.SelectedBenutzer = ViewModel.Benutzer.FirstOrDefault(b => b.Key == currentUser.BenutzerKey) ?? ViewModel.Benutzer.FirstOrDefault();
        ViewModel.SelectedPostfach = ViewModel.Postfaecher.FirstOrDefault();
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    /// <summary>Writes every signature shown in this dialog and announces the change.</summary>
    internal void Save()
    {
        // Without this call, the text of the pair still on screen would be left out of what gets
        // written.
        KeepShownSignatur();
        _signaturService.SaveSignaturen(_signaturen.Select(s => (new BenutzerKey(s.Key.Benutzer), new AusgangskanalKey(s.Key.Ausgangskanal), s.Value)));
        _messageHub.Publish(new Events.SignaturVerwaltungGespeichertMessage());
    }

    private void ShowSelectedSignatur()
    {
        // Must run before _shown changes; otherwise the edits to the previous pair would be lost
        // or stored under the new pair.
        KeepShownSignatur();
        if (ViewModel.SelectedPostfach is null)
        {
            _shown = null;
            ViewModel.Signatur = null;
            return;
        }

        // Example: user 5 and mailbox 2 give the key (5, 2). Coming back to that pair later reads
        // the cached text, unsaved edits included, instead of asking the service.
        var key = (SelectedBenutzerKey.Identifier, ViewModel.SelectedPostfach.EmailAusgangsKey.Identifier);
        if (!_signaturen.TryGetValue(key, out var signatur))
        {
            signatur = _signaturService.GetSignatur(SelectedBenutzerKey, ViewModel.SelectedPostfach.EmailAusgangsKey);
            _signaturen[key] = signatur;
        }

        _shown = key;
        ViewModel.Signatur = signatur;
    }

    private void KeepShownSignatur()
    {
        if (_shown.HasValue)
        {
            // A null text is kept as an empty string.
            _signaturen[_shown.Value] = ViewModel.Signatur ?? string.Empty;
        }
    }
}
