/*
 * Builds the list of mail receivers offered as response channels for a ticket. GetResponseChannels
 * collects channels from the ticket's messages, from an optional message draft, from every mail
 * address of the customer and from the supplier's address. It then removes duplicate receivers and
 * puts the channel of the newest message first, sorting the rest by domain and then local part.
 * The constructor gives GetResponseChannels to an ObservableDataSource as its loader, RefreshData
 * asks that source to reload, and the ticket model and draft stay fixed after construction.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
    internal sealed class TicketMailadressesDataSource
    {
        private readonly TicketMailadressesModel _ticket;
        private readonly MessageDraft _draft;

        /// <summary>
        /// Without a draft, GetResponseChannelsFromDraft adds nothing.
        /// </summary>
        internal TicketMailadressesDataSource(TicketMailadressesModel ticket) : this(ticket, null)
        {
        }

        internal TicketMailadressesDataSource(TicketMailadressesModel ticket, MessageDraft draft)
        {
            _ticket = ticket;
            _draft = draft;
            // The method is passed as a delegate, so the list is built when the data source asks
            // for it, not here.
            DataSource = new ObservableDataSource<ResponseChannelViewModel>(GetResponseChannels);
        }

        internal ObservableDataSource<ResponseChannelViewModel> DataSource { get; set; }

        internal void RefreshData()
        {
            DataSource.RefreshData();
        }

        /// <summary>
        /// Returns the text before the first '@', or the whole string when there is no '@'.
        /// </summary>
        private static string GetLocalPartFromMailadress(string adress)
        {
            return adress.Split('@').First();
        }

        private static string GetDomainFromMailadress(string adress)
        {
            // Returns the text after the last '@'; with no '@' this is the whole string, the same
            // as the local part.
            return adress.Split('@').Last();
        }

        private string GetDisplayNameFor(CustomerMailAdress adress)
        {
            var defaultText = adress.IsDefault ? Resources.MailVersenden_Mailadresse_Maske_Standard : string.Empty;
            var typeText = string.Empty;

            // Address types other than these three leave typeText empty, so its placeholder in the
            // format stays blank.
            switch (adress.Typ)
            {
                case AdressTyp.Lieferadresse:
                    typeText = Resources.MailVersenden_Mailadresse_Maske_Lieferadresse;
                    break;
                case AdressTyp.Rechnungsadresse:
                    typeText = Resources.MailVersenden_Mailadresse_Maske_Rechnungsadresse;
                    break;
                case AdressTyp.SonstigerAnsprechpartner:
                    typeText = Resources.MailVersenden_Mailadresse_Maske_SonstigeAdresse;
                    break;
            }

            // The resource format receives typeText, the address and defaultText as placeholders
            // 0, 1 and 2.
            return string.Format(CultureInfo.CurrentCulture, Resources.MailVersenden_Mailadresse_Maske, typeText,
                adress.Adresse, defaultText);
        }

        private IEnumerable<ResponseChannelViewModel> GetResponseChannelsFromDraft()
        {
            // An empty sequence keeps the concatenation in GetResponseChannels free of null
            // checks.
            if (_draft is null)
            {
                return [];
            }

            // The main response channel comes first, then the CC and BCC channels, with null
            // entries dropped before wrapping.
            return _draft.ResponseChannel.Yield().Concat(_draft.CcChannels).Concat(_draft.BccChannels).Where(x => x is not null)
                .Select(x => new ResponseChannelViewModel(x));
        }

        private IEnumerable<ResponseChannelViewModel> GetResponseChannels()
        {
            // Each message gives its first reply-to channel, or its sender channel when it has
            // none. Channels that are null or have no response address are skipped, and only the
            // first channel per address is kept.
            var exisitingChannels = _ticket.Nachrichten
                .Select(message => message.AntwortAnResponseChannel.FirstOrDefault() ??
                                   message.AbsenderAntwortkanal)
                .Where(channel => !string.IsNullOrEmpty(channel?.ResponseAddress))
                .DistinctBy(channel => channel.ResponseAddress)
                .Select(channel => new ResponseChannelViewModel(channel))
                .ToList();

            // Customer addresses become new channels with a fresh key, Email output and
            // Availability.None, labelled by GetDisplayNameFor.
            var customerMailAddresses = _ticket.HatKunde
                ? _ticket.AlleMailadressenDesKunden.Select(adress =>
                {
                    var responseChannel = new ResponseChannel(
                        new AntwortkanalKey(),
                        Data.Contracts.TransferObjects.Organizer.Enumerations.OutputChannelType.Email,
                        adress.Adresse, Availability.None);

                    var displayName = GetDisplayNameFor(adress);

                    return new ResponseChannelViewModel(responseChannel, displayName);
                })
                : Enumerable.Empty<ResponseChannelViewModel>();

            // The supplier gives one channel whose display name is just the bare address.
            var supplierEmailAddresses = _ticket.HatLieferant
                ? new List<string> { _ticket.LieferantenMailAdresse }.Select(adress => new ResponseChannelViewModel(
                    new ResponseChannel(
                        new AntwortkanalKey(),
                        Data.Contracts.TransferObjects.Organizer.Enumerations.OutputChannelType.Email,
                        adress, Availability.None),
                    adress))
                : Enumerable.Empty<ResponseChannelViewModel>();

            var channelsFromDraft = GetResponseChannelsFromDraft();

            // Finds the channel of the newest message by its first reply-to key, or by its sender
            // key when it has none; the result is null when no existing channel matches.
            var latestRelevant = exisitingChannels.FirstOrDefault(
                x => _ticket.NeuesteNachrichtAntwortAnAntwortkanalKeys.Any()
                    ? x.GetResponseChannelModel().Key == _ticket.NeuesteNachrichtAntwortAnAntwortkanalKeys.First()
                    : x.GetResponseChannelModel().Key == _ticket.NeuesteNachrichtAbsenderAntwortkanalKey);

            // DistinctBy keeps the first item per Receiver, so message channels win over draft,
            // customer and supplier channels with the same receiver. OrderByDescending on the bool
            // puts the match (true) first. With no match, receivers at domains "b" and "a" come
            // out with "a" first.
            var responseChannels = exisitingChannels
                .Concat(channelsFromDraft)
                .Concat(customerMailAddresses)
                .Concat(supplierEmailAddresses)
                .DistinctBy(responseChannelViewModel => responseChannelViewModel.Receiver)
                .OrderByDescending(x => ReferenceEquals(x, latestRelevant))
                .ThenBy(x => GetDomainFromMailadress(x.Receiver))
                .ThenBy(x => GetLocalPartFromMailadress(x.Receiver))
                .ToList();

            return responseChannels;
        }
    }
}
