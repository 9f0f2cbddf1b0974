/*
 * Contract for a view that keeps drafts of ticket input and moves them between the current editor
 * and the database.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView
{
    internal interface IDraftableView
    {
        void LoadDraftsFromDatabase();

        void SaveCurrentAsDraft();

        void PersistDrafts();

        void RestoreDraft();

        void RemoveDraftForCurrentTicket();
    }
}
