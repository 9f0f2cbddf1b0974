/*
 * Copies an edited filter view model into the domain filter model. Selected view models become
 * their keys or enumeration values, while the enable flags, search text, day count and sort are
 * carried across unchanged.
 */
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
    internal static class FilterModelMapper
    {
        /// <summary>
        /// Extension method that reads viewModel directly, so calling it on a null reference throws
        /// NullReferenceException.
        /// </summary>
        internal static FilterModel ToModel(this FilterViewModel viewModel)
        {
            // Unset single choices fall back to the None member of their enumeration and a missing
            // label list becomes an empty list, but missing status or priority lists stay null.
            // Statuses are stored by their key's Identifier, and an unselected creator or assignee
            // maps to null.
            return new FilterModel
            {
                Name = viewModel.Name,
                SelectedTicketRead = viewModel.SelectedTicketRead?.Value ?? TicketRead.None,
                SelectedLabels = viewModel.SelectedLabels?.Select(x => x.Key).ToList() ?? new System.Collections.Generic.List<CYLATRO.Data.Contracts.Keys.LabelKey>(),
                SelectedChangeDateDirection = viewModel.SelectedChangeDateRange?.Value ?? ChangeDateDirection.None,
                SelectedChangeDateAmountOfDays = viewModel.SelectedChangeDateAmountOfDays,
                SelectedReminderDateRange = viewModel.SelectedReminderDateRange?.Value ?? ReminderDateRange.None,
                SearchString = viewModel.SearchString,
                SelectedCreator = viewModel.SelectedCreator?.GetModel(),
                SelectedAssignee = viewModel.SelectedAssignee?.GetModel(),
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
