/*
 * Checks whether an incoming mailbox can be reached with the given server settings and
 * credentials, without creating any tickets. It builds a throwaway channel model and runs the POP3
 * or IMAP input channel's connectivity test with a ticket-creation service that does nothing.
 */
using System;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Inbound.Mailing.Configuration;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing.MailConnectionTest
{
	public sealed class EmailPostfachTester
	{
		private readonly Protocol _protocol;
		private readonly VerschluesselungsTyp _crypto;

		public EmailPostfachTester(Protocol protocol, VerschluesselungsTyp crypto)
		{
			_protocol = protocol;
			_crypto = crypto;
		}

		public async Task<PostfachTestResult> TestEingangsPostfachAsync(MailServerOptions server, MailServerCredentials creds, TimeSpan timeout)
		{
			// Placeholder model: empty key and name, zero limits, status keys 0, no deletion and
			// starting UID 0; only protocol, server, port, encryption and credentials matter for
			// the connection.
			var model = new EmailEingangskanalModel(
				new EmailEingangskanalKey(),
				string.Empty,
				_protocol,
				server.Serveradress,
				server.Port,
				_crypto,
				creds.Username,
				creds.Password,
				0,
				0,
				creds.Username,
				new StatusKey(0),
				new StatusKey(0),
				false,
				LoeschModus.NichtLoeschen,
				0L);
			try
			{
				// Chunk size 1 and a null ticket service are enough, because only
				// TestConnectivityAsync runs.
				var service = new TesterCreateTicketsFromMailsService();
				switch (_protocol)
				{
					case Protocol.Pop3:
						return await new Pop3InputChannel(model, service, 1, timeout, null).TestConnectivityAsync();
					case Protocol.Imap:
						return await new ImapInputChannel(model, service, 1, timeout, null).TestConnectivityAsync();
				}
			}
			catch (Exception ex)
			{
				return PostfachTestResult.NotSuccessful(ex, ex.Message);
			}

			// Reached for any protocol other than Pop3 or Imap, which reports success without
			// connecting.
			return PostfachTestResult.Successful();
		}
	}
}
