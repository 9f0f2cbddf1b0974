/*
 * Holds the current set of inbound mail channels and rebuilds it on demand. The data source is
 * given a factory that reads all configured receive accounts, the mail retrieval chunk size and
 * the send/receive timeout, and passes them to InputChannelBuilder. Initialize and InitializeAsync
 * ask the data source to refresh, and enumeration yields whatever channels the data source
 * currently holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Settings;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.InboundCommunication;

public sealed class InputChannelList : IEnumerable<InputChannelBase>
{
    private readonly ObservableDataSource<InputChannelBase> _inputChannels;
    private readonly ICreateTicketsFromMailsService _createTicketsFromMailsService;

    public InputChannelList(ICreateTicketsFromMailsService createTicketsFromMailsService, TicketService ticketService)
    {
        _createTicketsFromMailsService = createTicketsFromMailsService;
        // The lambda captures ticketService, so each build of the channels uses the same service
        // instance that was passed in here.
        _inputChannels = new ObservableDataSource<InputChannelBase>(() => InitializeInputChannels(ticketService));
    }

    public Task InitializeAsync()
    {
        return _inputChannels.RefreshDataAsync();
    }

    public void Initialize()
    {
        _inputChannels.RefreshData();
    }

    private List<InputChannelBase> InitializeInputChannels(TicketService ticketService)
    {
        var mailAccountsDtos = ExternalCommunicationService.GetAllReceiveChannels();
        var chunkSize = SettingsService.GetChunkSizeForMailRetrieval();
        // The setting is read as seconds and converted to a TimeSpan, e.g. 30 becomes 00:00:30.
        var postfachTimeout = TimeSpan.FromSeconds(SettingsService.GetTimeoutForMailSendAndReceiveInSeconds());

        return InputChannelBuilder.BuildInputChannelsFromDtos(
            mailAccountsDtos,
            _createTicketsFromMailsService,
            chunkSize,
            postfachTimeout,
            ticketService
        );
    }

    /// <summary>
    /// The non-generic enumerator delegates to the generic one, so both return the same channels.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<InputChannelBase> GetEnumerator()
    {
        return _inputChannels.GetEnumerator();
    }
}
