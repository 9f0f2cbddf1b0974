using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung
{
    /// <summary>The mailbox management dialog as other parts open it: save the mailboxes once the dialog may be committed.</summary>
    public interface ITicketPostfachVerwaltungDialogController : IDialogController
    {
        void SavePostfaecher();

        bool IsCommitDialogAllowed();
    }
}
