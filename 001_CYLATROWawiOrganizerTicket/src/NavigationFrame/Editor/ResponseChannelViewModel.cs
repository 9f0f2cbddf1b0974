/*
 * Exposes a response channel's address as Receiver for binding. It also hands the wrapped model
 * back to code in this assembly.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using CYLATRO.Mvvm.DataSource;
	using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

	public class ResponseChannelViewModel : WawiViewModelBase
	{
		private readonly ResponseChannel _model;

		public ResponseChannelViewModel(ResponseChannel model)
		{
			this._model = model;
		}

		public string Receiver => this._model.ResponseAddress;

		internal ResponseChannel GetResponseChannelModel()
		{
			return this._model;
		}
	}
}
