/*
 * Groups three commands for a message's embedded images: show them, trust the sender's address, or
 * trust the sender's domain. Each command takes the ticket item key as its parameter and forwards
 * it to the same IShowEmbeddedImagesController, which does the work. ShowEmbeddedImagesCommands
 * builds all three from one controller and one user account service, so they share both.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages;

public class ShowEmbeddedImagesCommands : WawiViewModelBase
{
    internal ShowEmbeddedImagesCommands(
        IShowEmbeddedImagesController embeddedImagesController,
        IUserAccountService userAccountService)
    {
        ShowEmbeddedImagesCommand = new ShowEmbeddedImagesCommand(embeddedImagesController);
        AddSenderToTrustedListCommand = new AddSenderToTrustedListCommand(embeddedImagesController, userAccountService);
        AddDomainToTrustedListCommand = new AddDomainToTrustedListCommand(embeddedImagesController, userAccountService);
    }

    public AddDomainToTrustedListCommand AddDomainToTrustedListCommand { get; set; }

    public AddSenderToTrustedListCommand AddSenderToTrustedListCommand { get; set; }

    public ShowEmbeddedImagesCommand ShowEmbeddedImagesCommand { get; set; }
}

public class ShowEmbeddedImagesCommand : CommandBase<TicketItemKey>
{
    private readonly IShowEmbeddedImagesController _controller;

    internal ShowEmbeddedImagesCommand(IShowEmbeddedImagesController controller) : base()
    {
        _controller = controller;
    }

    /// <summary>
    /// Has no CanExecute override, so its availability comes from CommandBase; the key is passed
    /// straight on.
    /// </summary>
    public override void Execute(TicketItemKey parameter) => _controller.ShowEmbeddedImagesFor(parameter);
}

public class AddSenderToTrustedListCommand : CommandBase<TicketItemKey>
{
    private readonly IShowEmbeddedImagesController _controller;
    private readonly IUserAccountService _userAccountService;

    internal AddSenderToTrustedListCommand(IShowEmbeddedImagesController controller, IUserAccountService userAccountService) : base()
    {
        _controller = controller;
        _userAccountService = userAccountService;
    }

    public override void Execute(TicketItemKey parameter) => _controller.AddAdressToTrustedList(parameter);

    /// <summary>
    /// Checked against whichever user is current at the moment, so only administrators can add a
    /// sender. The parameter plays no part in the check.
    /// </summary>
    public override bool CanExecute(TicketItemKey parameter) => _userAccountService.CurrentUser.UserIsAdmin;
}

public class AddDomainToTrustedListCommand : CommandBase<TicketItemKey>
{
    private readonly IShowEmbeddedImagesController _controller;
    private readonly IUserAccountService _userAccountService;

    internal AddDomainToTrustedListCommand(IShowEmbeddedImagesController controller, IUserAccountService userAccountService) : base()
    {
        _controller = controller;
        _userAccountService = userAccountService;
    }

    public override void Execute(TicketItemKey parameter) => _controller.AddDomainToTrustedList(parameter);

    /// <summary>
    /// Same admin-only rule as AddSenderToTrustedListCommand; the key is ignored when deciding.
    /// </summary>
    public override bool CanExecute(TicketItemKey parameter) => _userAccountService.CurrentUser.UserIsAdmin;
}
