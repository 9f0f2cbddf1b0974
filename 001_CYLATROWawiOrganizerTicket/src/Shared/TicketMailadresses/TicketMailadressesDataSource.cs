/*
 * Builds the list of e-mail reply channels offered for a ticket. It gathers channels from four
 * sources: the ticket's messages, an optional message draft, the customer's mail addresses and the
 * supplier's address. The constructor hands GetResponseChannels to an ObservableDataSource as its
 * loader, and RefreshData only forwards to that data source. The ticket model and draft given at
 * construction are read again by the loader each time it runs. The merged list keeps one entry per
 * receiver, puts the newest message's channel first, and orders the rest by domain and then by
 * local part.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.TicketMailadresses;

using System;
using System.Collections.Generic;
using System.Linq;
using Data.Contracts.TransferObjects.Organizer.Enumerations;
using Core.Domain;
using Core.Domain.Ticket;
using Data.Contracts.Keys.Ticketsystem;
using Editors.Core.Contracts.TransferObjects;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using Ticketdetails;
using Properties;

internal sealed class TicketMailadressesDataSource
{
    private readonly TicketMailadressesModel _ticket;
    private readonly Core.Domain.Draft.MessageDraft _draft;

    /// <summary>
    /// Without a draft, the draft adds no channels.
    /// </summary>
    internal TicketMailadressesDataSource(TicketMailadressesModel ticket)
        : this(ticket, null)
    {
    }

    internal TicketMailadressesDataSource(TicketMailadressesModel ticket, Core.Domain.Draft.MessageDraft draft)
    {
        _ticket = ticket;
        _draft = draft;
        DataSource = new ObservableDataSource<ResponseChannelViewModel>(GetResponseChannels);
    }

    internal ObservableDataSource<ResponseChannelViewModel> DataSource { get; set; }

    internal void RefreshData()
    {
        DataSource.RefreshData();
    }

    /// <summary>
    /// Takes the text before the first '@': "a@b" gives "a". An address without '@' comes back
    /// whole.
    /// </summary>
    private static string GetLocalPartFromMailadress(string adress)
    {
        return adress.Split('@').First();
    }

    /// <summary>
    /// Takes the text after the last '@': "a@b" gives "b". An address without '@' comes back whole,
    /// the same as its local part.
    /// </summary>
    private static string GetDomainFromMailadress(string adress)
    {
        return adress.Split('@').Last();
    }

    /// <summary>
    /// Fills the resource format with three values: the address type label, the address itself and
    /// the standard marker. The marker is used only for the default address. The type label stays
    /// empty for any type other than delivery, invoice or other address.
    /// </summary>
    private string GetDisplayNameFor(Core.Domain.Customer.CustomerMailAdress adress)
    {
        var standard = adress.IsDefault ? Resources.MailVersenden_Mailadresse_Maske_Standard : string.Empty;
        var adressType = string.Empty;

        switch (adress.Typ)
        {
            case AdressTyp.Lieferadresse:
                adressType = Resources.MailVersenden_Mailadresse_Maske_Lieferadresse;
                break;
            case AdressTyp.Rechnungsadresse:
                adressType = Resources.MailVersenden_Mailadresse_Maske_Rechnungsadresse;
                break;
            case AdressTyp.Sonstige:
                adressType = Resources.MailVersenden_Mailadresse_Maske_SonstigeAdresse;
                break;
        }

        return string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Resources.MailVersenden_Mailadresse_Maske, adressType, adress.Adresse, standard);
    }

    /// <summary>
    /// Combines the draft's response channel with its CC and then its BCC channels, and drops null
    /// entries.
    /// </summary>
    private IEnumerable<ResponseChannelViewModel> GetResponseChannelsFromDraft()
    {
        if (_draft == null)
        {
            return Array.Empty<ResponseChannelViewModel>();
        }

        var allChannelInformationsFromDraft = new List<ResponseChannel>(_draft.ResponseChannel.Yield())
            .Concat(_draft.CcChannels).Concat(_draft.BccChannels).Where(x => x != null);

        return allChannelInformationsFromDraft.Select(x => new ResponseChannelViewModel(x));
    }

    private IEnumerable<ResponseChannelViewModel> GetResponseChannels()
    {
        // For each message, the first reply-to channel is used, or the sender's channel if there
        // is none. Channels that are null or have an empty address are skipped, and when addresses
        // repeat the earliest message wins. ToList fixes the view model instances, so the
        // latestRelevant found below is one of the same objects that later enter the merged list.
        var thisTickedResponseChannels = _ticket.Nachrichten.Select(message =>
                message.AntwortAnResponseChannel.FirstOrDefault() ?? message.AbsenderAntwortkanal).Where(channel => !string.IsNullOrEmpty(channel?.ResponseAddress))
            .DistinctBy(channel => channel.ResponseAddress)
            .Select(channel => new ResponseChannelViewModel(channel)).ToList();

        IEnumerable<ResponseChannelViewModel> kundenMailAdressen;
        if (!_ticket.HatKunde)
        {
            kundenMailAdressen = new List<ResponseChannelViewModel>();
        }
        else
        {
            // The Select is lazy. Each customer address becomes a new e-mail channel with a new
            // key and Availability.None, and it is built only when the final query is enumerated.
            kundenMailAdressen = _ticket.AlleMailadressenDesKunden.Select(adress =>
            {
                var responseChannel = new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Email, adress.Adresse, Availability.None);
                var displayName = GetDisplayNameFor(adress);
                return new ResponseChannelViewModel(responseChannel, displayName);
            });
        }

        IEnumerable<ResponseChannelViewModel> lieferantenMailAdressen;
        if (!_ticket.HatLieferant)
        {
            lieferantenMailAdressen = new List<ResponseChannelViewModel>();
        }
        else
        {
            // The supplier's single address serves as both the channel address and its display
            // name.
            lieferantenMailAdressen = new List<string>()
            {
                _ticket.LieferantenMailAdresse
            }.Select(adress => new ResponseChannelViewModel(new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Email, adress, Availability.None), adress));
        }

        var responseChannelsFromDraft = GetResponseChannelsFromDraft();

        // Picks the message channel that matches the newest message. If that message has reply-to
        // keys, the match is on the first key; otherwise it is on the sender channel key. The
        // predicate runs only when at least one message channel exists, so Nachrichten is
        // non-empty when these properties call First. If nothing matches, latestRelevant is null
        // and no entry is moved to the front.
        var latestRelevant = thisTickedResponseChannels.FirstOrDefault(x => _ticket.NeuesteNachrichtAntwortAnAntwortkanalKeys.Any()
            ? x.GetResponseChannelModel().Key == _ticket.NeuesteNachrichtAntwortAnAntwortkanalKeys.First()
            : x.GetResponseChannelModel().Key == _ticket.NeuesteNachrichtAbsenderAntwortkanalKey);

        // Duplicates by receiver keep the first source in this order: messages, draft, customer,
        // supplier. OrderByDescending on a bool puts the latest relevant channel first, then sorts
        // by domain and local part.
        return thisTickedResponseChannels.Concat(responseChannelsFromDraft)
            .Concat(kundenMailAdressen)
            .Concat(lieferantenMailAdressen)
            .DistinctBy(responseChannelViewModel => responseChannelViewModel.Receiver)
            .OrderByDescending(x => x == latestRelevant)
            .ThenBy(x => GetDomainFromMailadress(x.Receiver))
            .ThenBy(x => GetLocalPartFromMailadress(x.Receiver));
    }
}
