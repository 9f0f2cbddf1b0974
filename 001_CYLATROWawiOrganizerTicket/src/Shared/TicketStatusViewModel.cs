/*
 * Wraps a status model as one checkable row in a table of statuses for a custom filter: key and
 * name come from the model, while the checked flag lives only in this view model.
 */
using System.ComponentModel.DataAnnotations;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
	public sealed class TicketStatusViewModel : WawiViewModelBase
	{
		private readonly StatusModel _model;
		
		private bool _isChecked;
		
		public TicketStatusViewModel(StatusModel model)
		{
			_model = model;
		}
		
		public StatusKey StatusKey => _model.Key;
		
		[TableListViewColumn(true, true, 2)]
		[Display(ResourceType = typeof(Resources),Name = "BenutzerdefinierteFilter_StatusTabelle_Status")]
		public string DisplayValue => _model.Name;

		[Display(ResourceType = typeof(Resources),Name = "BenutzerdefinierteFilter_StatusTabelle_Checked")]
		[TableListViewColumn(true, true, 1, 20)]
		[Editable(true)]
		public bool IsChecked
		{
			get => _isChecked;
			// The checked state is never written back to the StatusModel, so read it from this
			// view model.
			set => SetField(ref _isChecked, value);
		}

		public StatusModel GetModel()
		{
			return _model;
		}
	}
}
