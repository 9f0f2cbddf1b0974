/*
 * Turns configured inbound mailbox records into channel objects. Each record becomes an IMAP or
 * POP3 channel that shares the same ticket-creation service, chunk size, timeout and ticket
 * service, and any other protocol aborts the whole build.
 */
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.InboundCommunication
{
	internal static class InputChannelBuilder
	{
		/// <summary>
		/// Channels come back in the order of dtos. A single unsupported record throws, so a
		/// partial list is never returned.
		/// </summary>
		internal static List<InputChannelBase> BuildInputChannelsFromDtos(ICollection<EmailEingangskanalModel> dtos,
			ICreateTicketsFromMailsService createTicketsFromMailsService, int chunkSize, TimeSpan configuredTimeout,
			TicketService ticketService)
		{
			// Only this argument is checked; dtos is enumerated directly.
			CodeGuard.ArgumentNotNull(createTicketsFromMailsService, nameof(createTicketsFromMailsService));

			var resultChannels = new List<InputChannelBase>();
			foreach (var dto in dtos)
			{
				switch (dto.Protocol)
				{
					case CYLATRO.Mailing.Protocol.Imap:
						resultChannels.Add(new ImapInputChannel(dto, createTicketsFromMailsService, chunkSize,
							configuredTimeout, ticketService));
						break;
					case CYLATRO.Mailing.Protocol.Pop3:
						resultChannels.Add(new Pop3InputChannel(dto, createTicketsFromMailsService, chunkSize,
							configuredTimeout, ticketService));
						break;
					case CYLATRO.Mailing.Protocol.File:
					case CYLATRO.Mailing.Protocol.None:
					default:
						throw new Exception("unknown inputchanneltype.");
				}
			}

			return resultChannels;
		}
	}
}
