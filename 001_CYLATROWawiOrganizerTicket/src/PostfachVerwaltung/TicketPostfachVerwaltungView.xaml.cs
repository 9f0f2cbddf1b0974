/*
 * Code-behind for the mailbox management view; it only loads its XAML.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Wawi.Contracts.Mvcvm.View;

public sealed partial class TicketPostfachVerwaltungView : IViewFor<TicketPostfachVerwaltungViewModel>
{
    public TicketPostfachVerwaltungView()
    {
        InitializeComponent();
    }
}
