/*
 * Turns the filter being edited in the dialog into a FilterModel through the ToModel extension
 * method. Names, flags, search text and sort order are copied directly, and selected items are
 * reduced to their keys. A missing dropdown selection becomes the enum's default value, a missing
 * creator or assignee becomes user key 0, and missing groups become an empty list.
 */
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    internal static class FilterModelMapper
    {
        internal static FilterModel ToModel(this FilterViewModel viewModel)
        {
            return new FilterModel
            {
                Name = viewModel.Name,
                SelectedTicketRead = viewModel.SelectedTicketRead?.Value ?? default(Core.Contracts.Ticketlist.TicketRead),
                SelectedLabels = viewModel.SelectedGruppen?.Select(x => x.GruppeKey).ToList() ?? new(),
                SelectedChangeDateDirection = viewModel.SelectedChangeDateRange?.Value ?? default(Core.Contracts.Ticketlist.ChangeDateDirection),
                SelectedChangeDateAmountOfDays = viewModel.SelectedChangeDateAmountOfDays,
                SelectedReminderDateRange = viewModel.SelectedReminderDateRange?.Value ?? default(Core.Contracts.Ticketlist.ReminderDateRange),
                SearchString = viewModel.SearchString,
                SelectedCreator = viewModel.SelectedCreator?.Key.kBenutzer ?? 0,
                SelectedAssignee = viewModel.SelectedAssignee?.Key.kBenutzer ?? 0,
                SelectedStatuses = viewModel.SelectedStatuses?.Select(x => x.StatusKey.Identifier).ToList(),
                SelectedPriorities = viewModel.SelectedPriorities?.Select(x => x.Priority).ToList(),
                CreatorEnabled = viewModel.CreatorEnabled,
                AssigneeEnabled = viewModel.AssigneeEnabled,
                TicketReadEnabled = viewModel.TicketReadEnabled,
                ChangeDateEnabled = viewModel.ChangeDateEnabled,
                ReminderDateEnabled = viewModel.ReminderDateEnabled,
                SearchStringEnabled = viewModel.SearchStringEnabled,
                Sort = viewModel.Sort
            };
        }
    }
}
