/*
 * Models one saved user search filter for tickets. It holds the search text, creator, assignee,
 * read state, change-date and reminder-date ranges, and the chosen labels, statuses and
 * priorities. Each criterion has a matching Enabled flag. Scalar properties raise change
 * notification through SetField. The three selection lists are read-only references that callers
 * fill in place. DeepClone copies everything into a new instance, so an editor can work on a copy
 * without changing the source.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts;
using CYLATRO.Data.Contracts.Annotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
	public class FilterViewModel : WawiViewModelBase, IDeepCloneable<FilterViewModel>
	{
		/// <summary>
		/// The list instance never changes, so callers add and remove items in place. Replacing the
		/// collection is not possible.
		/// </summary>
		public List<NavBarGroup.HierarchicalLabelViewModel> SelectedLabels { get; } = new List<NavBarGroup.HierarchicalLabelViewModel>();

		public List<TicketStatusViewModel> SelectedStatuses { get; } = new List<TicketStatusViewModel>();

		public List<CreateTicketDialog.TicketPriorityViewModel> SelectedPriorities { get; } = new List<CreateTicketDialog.TicketPriorityViewModel>();

		internal FilterViewModel(BenutzerSuchfilterKey key)
		{
			Key = key;
			// Every instance, including each clone, gets its own name validation rule.
			Validator.ValidationRules.Add(new FilterNameValidationRule());
		}

		internal FilterViewModel(BenutzerSuchfilterKey key, string name) : this(key)
		{
			// This overload first runs the key-only constructor, so the validation rule is also
			// added here.
			Name = name;
		}
		public string SearchString
		{
			get => _searchString;
			set => SetField(ref _searchString, value, nameof(SearchString));
		}

		public ChangeDateRangeViewModel SelectedChangeDateRange
		{
			get => _selectedChangeDateRange;
			set => SetField(ref _selectedChangeDateRange, value, nameof(SelectedChangeDateRange));
		}

		/// <summary>
		/// The attribute exposes Name as a list view column, and rowIndex 9999 is passed to it.
		/// </summary>
		[ListViewColumnSettings(true, rowIndex: 9999)]
		public string Name
		{
			get => _name;
			set => SetField(ref _name, value, nameof(Name));
		}

		public AssigneeViewModel SelectedCreator
		{
			get => _selectedCreator;
			set => SetField(ref _selectedCreator, value, nameof(SelectedCreator));
		}

		public AssigneeViewModel SelectedAssignee
		{
			get => _selectedAssignee;
			set => SetField(ref _selectedAssignee, value, nameof(SelectedAssignee));
		}

		/// <summary>
		/// The Enabled flags are stored on their own, separate from the selected values. Clearing a
		/// flag leaves the matching selection in place.
		/// </summary>
		public bool SearchStringEnabled
		{
			get => _searchStringEnabled;
			set => SetField(ref _searchStringEnabled, value, nameof(SearchStringEnabled));
		}

		public bool ReminderDateEnabled
		{
			get => _reminderDateEnabled;
			set => SetField(ref _reminderDateEnabled, value, nameof(ReminderDateEnabled));
		}

		public bool CreatorEnabled
		{
			get => _creatorEnabled;
			set => SetField(ref _creatorEnabled, value, nameof(CreatorEnabled));
		}

		public ReminderDateRangeViewModel SelectedReminderDateRange
		{
			get => _selectedReminderDateRange;
			set => SetField(ref _selectedReminderDateRange, value, nameof(SelectedReminderDateRange));
		}

		public bool AssigneeEnabled
		{
			get => _assigneeEnabled;
			set => SetField(ref _assigneeEnabled, value, nameof(AssigneeEnabled));
		}

		public bool TicketReadEnabled
		{
			get => _ticketReadEnabled;
			set => SetField(ref _ticketReadEnabled, value, nameof(TicketReadEnabled));
		}

		public bool ChangeDateEnabled
		{
			get => _changeDateEnabled;
			set => SetField(ref _changeDateEnabled, value, nameof(ChangeDateEnabled));
		}

		public int Sort
		{
			get => _sort;
			set => SetField(ref _sort, value, nameof(Sort));
		}

		/// <summary>
		/// The key is set only in a constructor. A clone shares the same key as its source.
		/// </summary>
		public BenutzerSuchfilterKey Key { get; }

		public TicketReadViewModel SelectedTicketRead
		{
			get => _selectedTicketRead;
			set => SetField(ref _selectedTicketRead, value, nameof(SelectedTicketRead));
		}

		/// <summary>
		/// The day count is a plain int with no range check, so zero and negative values are stored
		/// as given.
		/// </summary>
		public int SelectedChangeDateAmountOfDays
		{
			get => _selectedChangeDateAmountOfDays;
			set => SetField(ref _selectedChangeDateAmountOfDays, value, nameof(SelectedChangeDateAmountOfDays));
		}

		public FilterViewModel DeepClone()
		{
			// Single selections such as assignee and date ranges are copied as references. Clone
			// and source share those view model objects.
			var clone = new FilterViewModel(Key, Name)
			{
				SelectedTicketRead = SelectedTicketRead,
				AssigneeEnabled = AssigneeEnabled,
				CreatorEnabled = CreatorEnabled,
				SearchString = SearchString,
				SelectedAssignee = SelectedAssignee,
				SelectedCreator = SelectedCreator,
				ChangeDateEnabled = ChangeDateEnabled,
				TicketReadEnabled = TicketReadEnabled,
				ReminderDateEnabled = ReminderDateEnabled,
				SearchStringEnabled = SearchStringEnabled,
				Name = Name,
				SelectedChangeDateRange = SelectedChangeDateRange,
				SelectedChangeDateAmountOfDays = SelectedChangeDateAmountOfDays,
				SelectedReminderDateRange = SelectedReminderDateRange,
				Sort = Sort
			};
			// New lists are created, but AddRange puts the same item references into them. Adding
			// to or removing from the clone's lists leaves the source untouched, while changes to
			// a shared item show up in both.
			clone.SelectedLabels.AddRange(SelectedLabels);
			clone.SelectedPriorities.AddRange(SelectedPriorities);
			clone.SelectedStatuses.AddRange(SelectedStatuses);
			return clone;
		}

		private string _name;
		private string _searchString;
		private ChangeDateRangeViewModel _selectedChangeDateRange;
		private AssigneeViewModel _selectedCreator;
		private AssigneeViewModel _selectedAssignee;
		private ReminderDateRangeViewModel _selectedReminderDateRange;
		private bool _searchStringEnabled;
		private bool _changeDateEnabled;
		private bool _reminderDateEnabled;
		private bool _creatorEnabled;
		private bool _assigneeEnabled;
		private bool _ticketReadEnabled;
		private TicketReadViewModel _selectedTicketRead;
		private int _selectedChangeDateAmountOfDays;
		private int _sort;
	}
}
