/*
 * Turns text typed into a LookUpEdit into response channels and selects them in the view model. On
 * ProcessNewValue the DisplayText is split at semicolons. Each trimmed, non-empty part is matched
 * by exact DisplayName against the view model's channel list, and unmatched parts become new email
 * channels appended to that list. The DataContext type chooses single-ticket or multi-ticket mode,
 * and any other context throws. NachrichtTyp then decides which selection property receives the
 * collected channels.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.LookUpEdit
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;

    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid.LookUp;

    using global::CYLATRO.Data.Contracts.Keys.Ticketsystem;
    using global::CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
    using global::CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticket;
    using global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
    using global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
    using global::CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;
    using global::CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
    using global::CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage;
    using global::CYLATRO.Wawi.Style.Behaviors;

    public sealed class CreateChannelOnProcessNewValueBehavior : BehaviorBase<LookUpEdit>
    {
        #region Properties

        /// <summary>
        /// Decides where the collected channels go. Multi-ticket mode accepts only AnECommerce,
        /// while single-ticket mode also accepts AnCC and AnBCC. Every other value throws
        /// NotSupportedException.
        /// </summary>
        public NachrichtTyp NachrichtTyp { get; set; }

        #endregion

        #region Methods

        protected override void SubscribeForEvents(LookUpEdit control)
        {
            control.ProcessNewValue += this.OnProcessNewValue;

            base.SubscribeForEvents(control);
        }

        protected override void UnsubscribeFromEvents(LookUpEdit control)
        {
            control.ProcessNewValue -= this.OnProcessNewValue;

            base.UnsubscribeFromEvents(control);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Event handler of behavior.")]
        internal void OnProcessNewValue(DependencyObject sender, ProcessNewValueEventArgs e)
        {
            // Holds existing and newly created channels in the order they were typed, so the
            // selection follows the input order.
            var responseChannelsToSelect = new List<ResponseChannelViewModel>();

            switch (this.AssociatedObject.DataContext)
            {
                case CreateMessageViewModel viewModel:
                    this.SingleTicketMode(e, viewModel, responseChannelsToSelect);
                    break;

                case RespondToMultipleTicketsTicketRecipientViewModel viewModel:
                    this.MultiTicketMode(e, viewModel, responseChannelsToSelect);
                    break;

                default:
                    // The message names the full type of the unexpected DataContext. If
                    // DataContext is null, the GetType() call throws a NullReferenceException
                    // before this exception is built.
                    throw new NotSupportedException(
                        @$"Die Behavior ist nicht darauf ausgelegt, vom ViewModel {this.AssociatedObject.DataContext.GetType().
                        FullName} genutzt zu werden.");
            }
        }

        private void MultiTicketMode(
            ProcessNewValueEventArgs e,
            RespondToMultipleTicketsTicketRecipientViewModel viewModel,
            List<ResponseChannelViewModel> responseChannelsToSelect)
        {
            // For DisplayText "a; ;b" the trimmed parts are "a", "" and "b". The empty part is
            // skipped, so two channels are resolved.
            foreach (var trimmedAddress in e.DisplayText.Split(';').Select(x => x.Trim()))
            {
                if (trimmedAddress.Length == 0)
                {
                    continue;
                }

                // Prüfung, ob die E-Mail-Adresse bereits in RecipientChannels existiert
                var existingChannel = viewModel.ResponseChannels.SingleOrDefault(x => string.Equals(x.DisplayName, trimmedAddress, StringComparison.Ordinal));

                // The comparison is ordinal and case-sensitive, so "A" and "a" produce separate
                // channels. SingleOrDefault throws if the list already holds two channels with the
                // same DisplayName.
                ResponseChannelViewModel resultChannel;
                if (existingChannel == null)
                {
                    // A new channel gets a fresh AntwortkanalKey, type Email and
                    // Availability.None. It is added to ResponseChannels at once, so for input
                    // "a;a" the second "a" finds the channel just created, and the same channel is
                    // collected twice.
                    resultChannel = new ResponseChannelViewModel(
                        new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Email, trimmedAddress, Availability.None));
                    viewModel.ResponseChannels.Add(resultChannel);
                }
                else
                {
                    resultChannel = existingChannel;
                }

                responseChannelsToSelect.Add(resultChannel);
            }

            // The channels are created and added to the view model before this switch runs. If
            // NachrichtTyp is unsupported and the switch throws, those new channels still remain
            // in ResponseChannels.
            switch (this.NachrichtTyp)
            {
                case NachrichtTyp.AnECommerce:
                    // Only one recipient can be selected here. The first collected channel wins,
                    // or null when every part was empty.
                    viewModel.SelectedResponseChannel = responseChannelsToSelect.FirstOrDefault();
                    break;
                case NachrichtTyp.AnEmail:
                case NachrichtTyp.AnCC:
                case NachrichtTyp.AnBCC:
                case NachrichtTyp.AnNotiz:
                default:
                    throw new NotSupportedException();
            }
        }

        private void SingleTicketMode(
            ProcessNewValueEventArgs e,
            CreateMessageViewModel viewModel,
            List<ResponseChannelViewModel> responseChannelsToSelect)
        {
            foreach (var trimmedAddress in e.DisplayText.Split(';').Select(x => x.Trim()))
            {
                if (trimmedAddress.Length == 0)
                {
                    continue;
                }

                // Prüfung, ob die E-Mail-Adresse bereits in RecipientChannels existiert
                var existingChannel = viewModel.AvailableMessageChannels.SingleOrDefault(x => string.Equals(x.DisplayName, trimmedAddress, StringComparison.Ordinal));

                ResponseChannelViewModel resultChannel;
                if (existingChannel == null)
                {
                    resultChannel = new ResponseChannelViewModel(
                        new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Email, trimmedAddress, Availability.None));
                    viewModel.AvailableMessageChannels.Add(resultChannel);
                }
                else
                {
                    resultChannel = existingChannel;
                }

                responseChannelsToSelect.Add(resultChannel);
            }

            switch (this.NachrichtTyp)
            {
                case NachrichtTyp.AnECommerce:
                    viewModel.SelectedResponseChannel = responseChannelsToSelect.FirstOrDefault();
                    break;

                case NachrichtTyp.AnCC:
                    // A new List<object> with all collected channels replaces any earlier CC
                    // selection instead of extending it. A duplicated address appears twice in it.
                    viewModel.SelectedCopyChannels = new List<object>(responseChannelsToSelect);
                    break;

                case NachrichtTyp.AnBCC:
                    viewModel.SelectedBlindCopyChannels = new List<object>(responseChannelsToSelect);
                    break;

                case NachrichtTyp.AnEmail:
                case NachrichtTyp.AnNotiz:
                default:
                    // AnEmail, AnNotiz and unknown values throw only after new channels have
                    // already been added to AvailableMessageChannels.
                    throw new NotSupportedException();
            }
        }
        #endregion
    }
}
