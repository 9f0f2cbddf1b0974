/*
 * Opens the administration dialogs behind the main screen's commands. Each Open method resolves
 * its dialog controller through ControllerBuilder, shows it with the injected DialogWindowService,
 * and disposes it once ShowDialog returns. The signature dialog is opened only when at least one
 * send channel exists.
 */
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using LightInject;

namespace CYLATRO.Wawi.Organizer.Ticket;

/// <summary>The administration dialogs the main screen's commands open (status, signature, group visibility, mailboxes, allowed attachments).</summary>
public sealed partial class TicketsystemController
{
    /// <summary>
    /// Filled by LightInject property injection; OpenDialog uses it directly, so it must be set
    /// before any Open method runs.
    /// </summary>
    [Inject]
    public IDialogWindowService DialogWindowService { get; set; }

    internal void OpenStatusverwaltungDialog() => OpenDialog<StatusVerwaltung.StatusVerwaltungDialogController>();

    /// <summary>Signatures belong to outgoing mailboxes; without one the user is told to create one first.</summary>
    internal void OpenSignaturVerwaltung()
    {
        // Counts all send channels; zero shows an information message instead of the dialog.
        if (ExternalCommunicationService.GetAllSendChannels().Count == 0)
        {
            _messageWindowService.ShowMessage(Resources.SignaturVerwaltungOeffnen_KeineAusgangspostfaecherKonfiguriert_Messagebox_Text,
                Resources.SignaturVerwaltungOeffnen_KeineAusgangspostfaecherKonfiguriert_Messagebox_Titel, MessageBoxButton.OK, MessageBoxIcon.Information);
            return;
        }

        OpenDialog<SignaturVerwaltung.SignaturVerwaltungDialogController>();
    }

    internal void OpenGruppensichtbarkeitenVerwaltung() => OpenDialog<GruppenBerechtigungsVerwaltung.GruppenBerechtigungenDialogController>();

    internal void OpenPostfachVerwaltung() => OpenDialog<PostfachVerwaltung.TicketPostfachVerwaltungDialogController>();

    internal void OpenAnhangWhitelist() => OpenDialog<AnhangWhitelist.AnhangWhitelistDialogController>();

    private void OpenDialog<TDialog>() where TDialog : class, IDialogController
    {
        // The using disposes the controller when ShowDialog returns, and also if it throws.
        using var dialogController = ControllerBuilder.CreateControllerOfType<TDialog>();
        DialogWindowService.ShowDialog(dialogController);
    }
}
