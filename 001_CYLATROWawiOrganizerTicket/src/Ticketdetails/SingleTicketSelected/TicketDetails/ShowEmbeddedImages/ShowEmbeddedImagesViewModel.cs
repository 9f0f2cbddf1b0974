/*
 * Pairs the shared embedded-images commands with the key of one message, so the view can pass that
 * key as the parameter of any of these commands.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages;

public sealed class ShowEmbeddedImagesViewModel : WawiViewModelBase
{
    public ShowEmbeddedImagesViewModel(
        ShowEmbeddedImagesCommands showEmbeddedImagesCommands,
        TicketItemKey messageKey)
    {
        Commands = showEmbeddedImagesCommands;
        MessageKey = messageKey;
    }

    public ShowEmbeddedImagesCommands Commands { get; set; }

    public TicketItemKey MessageKey { get; }
}
