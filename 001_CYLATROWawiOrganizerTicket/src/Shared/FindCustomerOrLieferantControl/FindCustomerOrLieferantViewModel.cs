/*
 * Bindable state for the contact lookup. It holds four commands that are injected once and exposed
 * read-only. It also holds the displayed customer name and response channel address, each set
 * through SetField.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

public class FindCustomerOrLieferantViewModel : WawiViewModelBase
{
	private string _fullContactName;

	private string _responseChannelAdress;

	/// <summary>
	/// The second parameter is named customer, but it is stored as AssignByDialogCommand.
	/// </summary>
	public FindCustomerOrLieferantViewModel(
		AssignByEnterCommand assignByEnterCommand,
		AssignByDialogCommand customer,
		RemoveCustomerCommand removeCustomerCommand,
		CreateCustomerCommand createCustomerCommand)
	{
		this.AssignByEnterCommand = assignByEnterCommand;
		this.AssignByDialogCommand = customer;
		this.RemoveCustomerCommand = removeCustomerCommand;
		this.CreateCustomerCommand = createCustomerCommand;
	}

	public AssignByEnterCommand AssignByEnterCommand { get; }

	public AssignByDialogCommand AssignByDialogCommand { get; }

	public RemoveCustomerCommand RemoveCustomerCommand { get; }

	public CreateCustomerCommand CreateCustomerCommand { get; }

	public string CustomerName
	{
		get => _fullContactName;
		set => SetField(ref _fullContactName, value);
	}

	public string ResponseChannelAddress
	{
		get => _responseChannelAdress;
		set => SetField(ref _responseChannelAdress, value);
	}
}
