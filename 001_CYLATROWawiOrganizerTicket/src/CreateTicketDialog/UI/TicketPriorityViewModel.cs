/*
 * Wraps one ticket priority for a table list. DisplayValue is computed once at construction by the
 * display string mapper and does not change. IsChecked is an editable checkbox column with change
 * notification. CreateTicketViewModel matches entries by comparing Priority with ==.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

using System.ComponentModel.DataAnnotations;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared;

/// <summary>
///     The viewmodel containing information about available ticket priorities.
/// </summary>
public sealed class TicketPriorityViewModel : WawiViewModelBase
{
    private bool _isChecked;

    /// <summary>
    /// The priority is fixed for the lifetime of the object, so DisplayValue never needs
    /// refreshing.
    /// </summary>
    internal TicketPriorityViewModel(Data.Contracts.TransferObjects.Organizer.Enumerations.TicketPriority priority)
    {
        Priority = priority;
        DisplayValue = TicketPriorityDisplayStringMapper.GetDisplayString(priority);
    }

    public Data.Contracts.TransferObjects.Organizer.Enumerations.TicketPriority Priority { get; }

    [Display(
        ResourceType = typeof(Resources),
        Name = nameof(Resources.BenutzerdefinierteFilter_PriorityTabelle_Priority))]
    [TableListViewColumn(true, true, 2)]
    public string DisplayValue { get; }

    [Display(
        ResourceType = typeof(Resources),
        Name = nameof(Resources.BenutzerdefinierteFilter_PriorityTabelle_Checked))]
    [TableListViewColumn(true, true, 1, 20)]
    [Editable(true)]
    public bool IsChecked
    {
        get
        {
            return _isChecked;
        }

        set
        {
            // SetField holds the checkbox state and raises change notification for the editable
            // column.
            SetField(ref _isChecked, value);
        }
    }
}
