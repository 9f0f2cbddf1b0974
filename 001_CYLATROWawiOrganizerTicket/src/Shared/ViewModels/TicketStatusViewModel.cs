/*
 * Wraps a status aggregate as a table row with an editable checkbox column and a status-name
 * column. The checkbox is column 1 and the name is column 2, and both take their captions from
 * resources. IsChecked exists only in the view model. StatusKey and DisplayValue read through to
 * the model on every access.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

using System.ComponentModel.DataAnnotations;
using Wawi.Contracts.Mvcvm.ViewModel;
using Core.Contracts.Domain;
using Data.Contracts.Keys.Ticketsystem;
using ListView.Contracts.TableListView;
using ListView.Contracts.Annotations;
using Properties;

public sealed class TicketStatusViewModel : WawiViewModelBase
{
    private bool _isChecked;
    private readonly IStatusAggregate _model;

    public TicketStatusViewModel(IStatusAggregate model)
    {
        _model = model;
    }

    public StatusKey StatusKey => _model.StatusKey;

    [TableListViewColumn(true, true, 2)]
    [Display(ResourceType = typeof(Resources), Name = nameof(Resources.BenutzerdefinierteFilter_StatusTabelle_Status))]
    public string DisplayValue => _model.Name;

    [Display(ResourceType = typeof(Resources), Name = nameof(Resources.BenutzerdefinierteFilter_StatusTabelle_Checked))]
    [TableListViewColumn(true, true, 1, 20)]
    [Editable(true)]
    public bool IsChecked
    {
        get => _isChecked;
        set => SetField(ref _isChecked, value);
    }

    public IStatusAggregate GetModel()
    {
        return _model;
    }
}
