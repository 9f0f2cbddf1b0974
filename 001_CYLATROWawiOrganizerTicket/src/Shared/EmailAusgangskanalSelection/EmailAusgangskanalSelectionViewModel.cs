/*
 * Holds the outbound-channel list supplied by the controller and the currently selected channel.
 * Setting the selection goes through SetField; the controller's selection helpers also set it this
 * way.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;

public sealed class EmailAusgangskanalSelectionViewModel : WawiViewModelBase
{
	private EmailAusgangskanalViewModel _selectedAusgangskanal;

	public ObservableDataSource<EmailAusgangskanalViewModel> AvailableAusgangskanaele { get; }

	public EmailAusgangskanalViewModel SelectedAusgangskanal
	{
		get => _selectedAusgangskanal;
		set => SetField(ref _selectedAusgangskanal, value);
	}

	public EmailAusgangskanalSelectionViewModel(ObservableDataSource<EmailAusgangskanalViewModel> availableAusgangskanaele)
	{
		AvailableAusgangskanaele = availableAusgangskanaele;
	}
}
