/*
 * Holds the inbound channel objects in an ObservableDataSource whose loader builds them from the
 * configured receive channels. The loader reads all receive channels, the mail retrieval chunk
 * size and the send/receive timeout, converting the timeout from seconds to a TimeSpan so that 30
 * becomes 00:00:30. It passes these, together with the ticket creation service, to
 * InputChannelBuilder. Initialize and InitializeAsync rerun the loader through the data source, so
 * changed settings only take effect after a refresh. Enumeration is delegated directly to the data
 * source.
 */
#nullable enable

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;

using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Settings;
using CYLATRO.Wawi.Organizer.Ticket.Core.Mailing.Inbound;
using CYLATRO.Wawi.Organizer.Ticket.Core.Mailing.Inbound.Mails;

public sealed class InputChannelList : IEnumerable<InputChannelBase>
{
    private readonly ObservableDataSource<InputChannelBase> _inputChannels;

    private readonly ICreateTicketsFromMailsService _createTicketsFromMailsService;

    public InputChannelList(
        ICreateTicketsFromMailsService createTicketsFromMailsService,
        TicketService ticketService)
    {
        _createTicketsFromMailsService = createTicketsFromMailsService;

        // The lambda captures ticketService, which is not kept in a field, so only the loader can
        // reach it.
        _inputChannels = new(() => InitializeInputChannels(ticketService));
    }

    public Task InitializeAsync()
    {
        return this._inputChannels.RefreshDataAsync();
    }

    public void Initialize()
    {
        this._inputChannels.RefreshData();
    }

    private List<InputChannelBase> InitializeInputChannels(
        TicketService ticketService)
    {
        var emailkanaele = ExternalCommunicationService.GetAllReceiveChannels();
        var chunkSizeForMailRetrieval = SettingsService.GetChunkSizeForMailRetrieval();
        var timeoutInSeconds = SettingsService.GetTimeoutForMailSendAndReceiveInSeconds();
        var timeoutForMailSendAndReceive =
            System.TimeSpan.FromSeconds(timeoutInSeconds);

        return InputChannelBuilder
            .BuildInputChannelsFromDtos(emailkanaele,
                _createTicketsFromMailsService,
                chunkSizeForMailRetrieval,
                timeoutForMailSendAndReceive,
                ticketService);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<InputChannelBase> GetEnumerator()
    {
        return _inputChannels.GetEnumerator();
    }
}
