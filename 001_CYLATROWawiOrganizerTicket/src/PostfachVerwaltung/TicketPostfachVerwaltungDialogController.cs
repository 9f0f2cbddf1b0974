/*
 * Hosts the mailbox management content as a dialog with Save and Cancel. Save is built from the
 * commit command together with the content controller's validation, and the commit command stays
 * disabled while a mailbox test runs; the editor is given OnPostfachTestEnded so the button
 * re-checks when the test ends.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Easy.MessageHub;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

public sealed class TicketPostfachVerwaltungDialogController :
    DialogController<TicketPostfachVerwaltungController>,
    ITicketPostfachVerwaltungDialogController
{
    private readonly TicketPostfachVerwaltungController _controller;
    private readonly IMessageHub _messageBus;
    private readonly CommitPostfachVerwaltungCommand _commitCommand;

    public TicketPostfachVerwaltungDialogController(
        TicketPostfachVerwaltungController contentController,
        IMessageHub messageBus)
        : base(contentController)
    {
        _controller = contentController;
        _messageBus = messageBus;
        HeaderInformation.Title = Resources.Postfachverwaltung_Header_Title;
        HeaderInformation.SubTitle = Resources.Postfachverwaltung_Header_SubTitle;
        // A documentation link that is not a valid absolute URI leaves the link null instead of
        // throwing.
        HeaderInformation.DocumentationLink = Uri.TryCreate(Resources.Postfachverwaltung_Header_Doku, UriKind.Absolute, out var doku) ? doku : null;

        _commitCommand = new CommitPostfachVerwaltungCommand(this);
        DialogCommands.Add(DialogCommandViewModel.SaveCommand(_commitCommand, EnsureValidation, true));
        DialogCommands.Add(DialogCommandViewModel.CancelCommand());
        // Registered in the constructor so the save command can re-check its state whenever the
        // editor invokes the callback.
        _controller.InjectCommitCommandRefreshRequestAction(OnPostfachTestEnded);
    }

    private void OnPostfachTestEnded()
    {
        _commitCommand.RaiseCanExecuteChanged();
    }

    private bool EnsureValidation() => _controller.EnsureViewModelsAreValid();

    protected override void OnClosing()
    {
        DialogContentController.Close();

        base.OnClosing();
    }

    protected override async Task OnInitializeAsync()
    {
        // Content initialization finishes before the base; ConfigureAwait(true) keeps these
        // continuations on the captured context, unlike the content controller's own steps.
        await _controller.InitializeAsync().ConfigureAwait(true);
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// Tokens of mailboxes switched to email and password are removed first, then everything is
    /// saved and the saved flag is set so closing keeps new OAuth tokens; the screens that offer
    /// mailboxes are told.
    /// </summary>
    public void SavePostfaecher()
    {
        var changedPostfachSets = _controller.GetPostfaecher();

        foreach (var model in changedPostfachSets.Ausgangspostfaecher
                     .Where(model => model.AuthentificationMode == AuthentificationMode.EmailAndPassword))
        {
            _controller.RemoveOauthToken(model.OauthTokenKey);
        }

        // The saved flag and messages below follow only if this static save returns without
        // throwing.
        PostfaecherSaveService.SavePostfaecher(
            changedPostfachSets.Eingangspostfaecher,
            changedPostfachSets.Ausgangspostfaecher);

        _controller.IsPostfaecherSaved = true;
        _messageBus.Publish(new Events.PostfachverwaltungGespeichertMessage());

        // Incoming mailboxes flagged to reset their newest IMAP unique id are announced by key in
        // a second message, sent only when at least one exists.
        var postfaecher = changedPostfachSets.Eingangspostfaecher.Where(eingangspostfach
            => eingangspostfach.ResetNeuesteUniqueIdImap).ToList();
        if (postfaecher.Any())
        {
            _messageBus.Publish(new Events.ChangedAlterVonAbzurufendenEmailsMessage(postfaecher.Select(
                postfach => postfach.Key).ToList()));
        }
    }

    /// <summary>
    /// False while a mailbox test runs; CommitPostfachVerwaltungCommand uses this as its
    /// CanExecute.
    /// </summary>
    public bool IsCommitDialogAllowed() => !_controller.IsTestPostfachRunning();
}
