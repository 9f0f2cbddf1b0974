/*
 * Turns text typed into a lookup editor, when that text is not in the editor's list, into response
 * channels and selects them on the view model behind the editor. The editor's DataContext picks
 * the mode: a create-message view model for one ticket, or a recipient view model when answering
 * several tickets; any other type throws. Both modes split the text on semicolons and reuse a
 * channel whose display name matches exactly. Otherwise they add a new email channel with no
 * availability to the view model's list, then assign the collected channels according to
 * NachrichtTyp.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using KeyTicketsystem = CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.LookUpEdit;

using Availability = Core.Domain.Availability;

public sealed class CreateChannelOnProcessNewValueBehavior : Framework.UI.WPF.Behaviors.BehaviorBase<DevExpress.Xpf.Grid.LookUp.LookUpEdit>
{
    /// <summary>
    /// Chooses which view model selection receives the parsed channels. Multi-ticket mode accepts
    /// only Absender.
    /// </summary>
    public NachrichtTyp NachrichtTyp { get; set; }

    protected override void SubscribeForEvents(DevExpress.Xpf.Grid.LookUp.LookUpEdit control)
    {
        control.ProcessNewValue += OnProcessNewValue;

        base.SubscribeForEvents(control);
    }

    protected override void UnsubscribeFromEvents(DevExpress.Xpf.Grid.LookUp.LookUpEdit control)
    {
        control.ProcessNewValue -= OnProcessNewValue;

        base.UnsubscribeFromEvents(control);
    }

    internal void OnProcessNewValue(DependencyObject sender, ProcessNewValueEventArgs e)
    {
        var addedReceiverAddresses = new List<ResponseChannelViewModel>();

        switch (AssociatedObject.DataContext)
        {
            case CreateMessageViewModel singleTicketViewModel:
                SingleTicketMode(e, singleTicketViewModel, addedReceiverAddresses);
                break;

            case RespondToMultipleTicketsTicketRecipientViewModel multiTicketViewModel:
                MultiTicketMode(e, multiTicketViewModel, addedReceiverAddresses);
                break;
            default:
                throw new NotSupportedException(
                    $"Die Behavior ist nicht darauf ausgelegt, vom ViewModel {AssociatedObject.DataContext.GetType().FullName} genutzt zu werden.");
        }
    }

    private void MultiTicketMode(
        ProcessNewValueEventArgs e,
        RespondToMultipleTicketsTicketRecipientViewModel viewModel,
        List<ResponseChannelViewModel> responseChannelsToSelect)
    {
        // Example: "A; ;B" splits into "A", " " and "B". The blank entry trims to empty and is
        // skipped, leaving two channels in input order. Empty text yields no channels.
        var receiverAddresses = e.DisplayText.Split(';');

        foreach (var address in receiverAddresses)
        {
            var trimmedAddress = address.Trim();

            if (trimmedAddress.Length == 0)
            {
                continue;
            }

            // Matching is ordinal and case-sensitive, so "a" and "A" count as different channels.
            // SingleOrDefault throws if two existing channels share the same display name.
            var responseChannelViewModel = viewModel.ResponseChannels.SingleOrDefault(x => string.Equals(x.DisplayName, trimmedAddress, StringComparison.Ordinal));

            if (responseChannelViewModel == null)
            {
                // A fresh key and the Email output type build a channel from the typed text alone.
                // It is added to ResponseChannels so later input with the same text finds it
                // instead of creating another.
                responseChannelViewModel = new ResponseChannelViewModel(
                    new ResponseChannel(new KeyTicketsystem.AntwortkanalKey(), Data.Contracts.TransferObjects.Organizer.Enumerations.OutputChannelType.Email,
                        trimmedAddress, Availability.None));
                viewModel.ResponseChannels.Add(responseChannelViewModel);
            }

            responseChannelsToSelect.Add(responseChannelViewModel);
        }

        switch (NachrichtTyp)
        {
            case NachrichtTyp.Absender:
                // Only the first parsed channel becomes the sender; any further addresses are
                // collected but not selected. Input with no addresses leaves the selection null.
                viewModel.SelectedResponseChannel = responseChannelsToSelect.FirstOrDefault();
                break;

            default:
                throw new NotSupportedException();
        }
    }

    private void SingleTicketMode(
        ProcessNewValueEventArgs e,
        CreateMessageViewModel viewModel,
        List<ResponseChannelViewModel> responseChannelsToSelect)
    {
        var receiverAddresses = e.DisplayText.Split(';');

        foreach (var address in receiverAddresses)
        {
            var trimmedAddress = address.Trim();

            if (trimmedAddress.Length == 0)
            {
                continue;
            }

            // Same lookup rules as the multi-ticket mode, but against AvailableMessageChannels,
            // which also receives any new channel.
            var responseChannelViewModel = viewModel.AvailableMessageChannels.SingleOrDefault(x => string.Equals(x.DisplayName, trimmedAddress, StringComparison.Ordinal));

            if (responseChannelViewModel == null)
            {
                responseChannelViewModel = new ResponseChannelViewModel(
                    new ResponseChannel(new KeyTicketsystem.AntwortkanalKey(), Data.Contracts.TransferObjects.Organizer.Enumerations.OutputChannelType.Email,
                        trimmedAddress, Availability.None));
                viewModel.AvailableMessageChannels.Add(responseChannelViewModel);
            }

            responseChannelsToSelect.Add(responseChannelViewModel);
        }

        switch (NachrichtTyp)
        {
            case NachrichtTyp.Absender:
                // The sender takes a single channel, the first one typed, while copy and blind
                // copy take the whole list.
                viewModel.SelectedResponseChannel = responseChannelsToSelect.FirstOrDefault();
                break;

            case NachrichtTyp.Kopie:
                // A new collection replaces the previous copy selection rather than adding to it,
                // so the typed text sets exactly these recipients.
                viewModel.SelectedCopyChannels = [..responseChannelsToSelect];
                break;

            case NachrichtTyp.Blindkopie:
                viewModel.SelectedBlindCopyChannels = [..responseChannelsToSelect];
                break;

            default:
                throw new NotSupportedException();
        }
    }
}
