/*
 * View model for one user-defined ticket filter. It holds a key, a name, and for each criterion an
 * enable flag next to a selected value or a list of selections. Every scalar setter goes through
 * the base SetField. Both constructors reach the key-only one, so every instance gets the name
 * validation rule. DeepClone builds a new instance with new lists but shares the referenced view
 * models, including the list elements.
 */
using CYLATRO.Data.Contracts;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;

using AssigneeViewModel = CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels.AssigneeViewModel;

public sealed class FilterViewModel : WawiViewModelBase, IDeepCloneable<FilterViewModel>
{
    private string? _name;
    private string? _searchString;
    private ChangeDateRangeViewModel? _selectedChangeDateRange;
    private AssigneeViewModel? _selectedCreator;
    private AssigneeViewModel? _selectedAssignee;
    private ReminderDateRangeViewModel? _selectedReminderDateRange;
    private bool _searchStringEnabled;
    private bool _changeDateEnabled;
    private bool _reminderDateEnabled;
    private bool _creatorEnabled;
    private bool _assigneeEnabled;
    private bool _ticketReadEnabled;
    private TicketReadViewModel? _selectedTicketRead;
    /// <summary>
    /// A plain day count kept beside the range selection; no range check is applied to it.
    /// </summary>
    private int _selectedChangeDateAmountOfDays;
    private int _sort;

    /// <summary>
    /// These lists are get-only and start empty. Callers change their contents instead of replacing
    /// them, and DeepClone depends on this by filling the clone's own lists.
    /// </summary>
    public IList<CheckableGruppeViewModel> SelectedGruppen { get; } = [];
    public IList<TicketStatusViewModel> SelectedStatuses { get; } = [];
    public IList<TicketPriorityViewModel> SelectedPriorities { get; } = [];

    /// <summary>
    /// Every instance registers the name rule here, including those built through the name-taking
    /// constructor, because that constructor chains to this one.
    /// </summary>
    internal FilterViewModel(BenutzerSuchfilterKey key)
    {
        Key = key;
        
        Validator.AddValidationRule(new FilterNameValidationRule());
    }
    
    /// <summary>
    /// Chains to the key-only constructor first, so the validation rule is already added when Name
    /// is assigned.
    /// </summary>
    internal FilterViewModel(BenutzerSuchfilterKey key,
        string               name) : this(key)
    {
        // Assigns through the property setter, so the value goes through SetField like any later
        // edit.
        Name = name;
    }
    
    public BenutzerSuchfilterKey Key { get; }

    public string? SearchString
    {
        get => _searchString;
        set => SetField(ref _searchString, value);
    }

    public ChangeDateRangeViewModel? SelectedChangeDateRange
    {
        get => _selectedChangeDateRange;
        set => SetField(ref _selectedChangeDateRange, value);
    }

    [ListViewColumnSettings(hideOnDeactivate: true)]
    public string? Name
    {
        get => _name;
        set => SetField(ref _name, value);
    }

    public AssigneeViewModel? SelectedCreator
    {
        get => _selectedCreator;
        set => SetField(ref _selectedCreator, value);
    }

    public AssigneeViewModel? SelectedAssignee
    {
        get => _selectedAssignee;
        set => SetField(ref _selectedAssignee, value);
    }

    public bool SearchStringEnabled
    {
        get => _searchStringEnabled;
        set => SetField(ref _searchStringEnabled, value);
    }

    public bool ReminderDateEnabled
    {
        get => _reminderDateEnabled;
        set => SetField(ref _reminderDateEnabled, value);
    }

    public bool CreatorEnabled
    {
        get => _creatorEnabled;
        set => SetField(ref _creatorEnabled, value);
    }

    public ReminderDateRangeViewModel? SelectedReminderDateRange
    {
        get => _selectedReminderDateRange;
        set => SetField(ref _selectedReminderDateRange, value);
    }

    public bool AssigneeEnabled
    {
        get => _assigneeEnabled;
        set => SetField(ref _assigneeEnabled, value);
    }

    public bool TicketReadEnabled
    {
        get => _ticketReadEnabled;
        set => SetField(ref _ticketReadEnabled, value);
    }

    public bool ChangeDateEnabled
    {
        get => _changeDateEnabled;
        set => SetField(ref _changeDateEnabled, value);
    }

    public int Sort
    {
        get => _sort;
        set => SetField(ref _sort, value);
    }

    public TicketReadViewModel? SelectedTicketRead
    {
        get => _selectedTicketRead;
        set => SetField(ref _selectedTicketRead, value);
    }

    public int SelectedChangeDateAmountOfDays
    {
        get => _selectedChangeDateAmountOfDays;
        set => SetField(ref _selectedChangeDateAmountOfDays, value);
    }

    /// <summary>
    /// Returns Name, which may be null, hence the nullable return type.
    /// </summary>
    public override string? ToString()
    {
        return Name;
    }

    /// <summary>
    /// The clone gets its own lists, but SelectedCreator, SelectedAssignee, both date ranges and
    /// SelectedTicketRead are the same view model instances as in the source. Changing one of those
    /// objects therefore shows in both filters. The null-forgiving Name! only silences the nullable
    /// warning, and a null Name still reaches the constructor.
    /// </summary>
    public FilterViewModel DeepClone()
    {
        FilterViewModel deepClone = new(Key,
            Name!)
        {
            SelectedTicketRead             = SelectedTicketRead,
            AssigneeEnabled                = AssigneeEnabled,
            CreatorEnabled                 = CreatorEnabled,
            SearchString                   = SearchString,
            SelectedAssignee               = SelectedAssignee,
            SelectedCreator                = SelectedCreator,
            ChangeDateEnabled              = ChangeDateEnabled,
            TicketReadEnabled              = TicketReadEnabled,
            ReminderDateEnabled            = ReminderDateEnabled,
            SearchStringEnabled            = SearchStringEnabled,
            Name                           = Name,
            SelectedChangeDateRange        = SelectedChangeDateRange,
            SelectedChangeDateAmountOfDays = SelectedChangeDateAmountOfDays,
            SelectedReminderDateRange      = SelectedReminderDateRange,
            Sort                           = Sort
        };

        // Fills the clone's separate list from the source list, so later adds or removes on either
        // filter leave the other unchanged. The element objects themselves are still shared.
        deepClone.SelectedGruppen.AddRange(SelectedGruppen);

        deepClone.SelectedPriorities.AddRange(SelectedPriorities);

        deepClone.SelectedStatuses.AddRange(SelectedStatuses);

        return deepClone;
    }
}
