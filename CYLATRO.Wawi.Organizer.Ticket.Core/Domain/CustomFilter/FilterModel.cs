using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter
{
    /// <summary>
    /// A user's saved ticket filter. Each criterion takes part only while its *Enabled flag is set; the group, status
    /// and priority lists take part when they hold entries (null and empty both mean "any").
    /// </summary>
    public class FilterModel
    {
        public string Name { get; set; }

        public TicketRead SelectedTicketRead { get; set; }

        public List<LabelKey> SelectedLabels { get; set; } = new List<LabelKey>();

        public ChangeDateDirection SelectedChangeDateDirection { get; set; }

        public int SelectedChangeDateAmountOfDays { get; set; }

        public ReminderDateRange SelectedReminderDateRange { get; set; }

        public string SearchString { get; set; }

        /// <summary>kBenutzer of the ticket's creator.</summary>
        public int SelectedCreator { get; set; }

        /// <summary>kBenutzer of the ticket's assignee.</summary>
        public int SelectedAssignee { get; set; }

        /// <summary>kStatus values.</summary>
        public List<int> SelectedStatuses { get; set; }

        public List<TicketPriority> SelectedPriorities { get; set; }

        public bool CreatorEnabled { get; set; }

        public bool AssigneeEnabled { get; set; }

        public bool TicketReadEnabled { get; set; }

        public bool ChangeDateEnabled { get; set; }

        public bool ReminderDateEnabled { get; set; }

        public bool SearchStringEnabled { get; set; }

        public int Sort { get; set; }
    }
}
