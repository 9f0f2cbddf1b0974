/*
 * Command bound in the filter view that ignores its parameter and asks the shared
 * TicketListFilterController to apply the quick filter settings.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;

public class AcceptQuickFilterSettingsCommand : CommandBase
{
    private readonly TicketListFilterController _controller;

    internal AcceptQuickFilterSettingsCommand(TicketListFilterController controller)
    {
        _controller = controller;
    }

    public override void Execute(object? parameter)
    {
        _controller.AcceptQuickFilterSettings();
    }
}
