/*
 * Sends emails through an output channel by passing them to EMailOutputService. Its mailer factory
 * builds a new Mailer from whatever options the output service supplies.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing
{
	internal class SendEmailService : ISendEmailService
	{
		/// <summary>
		/// One output service per instance, shared by both overloads.
		/// </summary>
		private readonly EMailOutputService _eMailOutputService = new EMailOutputService(opt => new CYLATRO.Mailing.Mailer(opt));

		public async Task SendMessageAsync(EmailOutputChannel outputChannel, string subject, string message, TimeSpan timeout)
		{
			// Short form with no copy or blind-copy recipients and no attachments.
			await SendMessageAsync(outputChannel, new List<CopyRecipient>(), new List<BlindCopyRecipient>(), subject, message, new List<string>(), timeout);
		}

		public async Task SendMessageAsync(EmailOutputChannel outputChannel, List<CopyRecipient> ccChannels, List<BlindCopyRecipient> bccChannels, string subject, string message, IReadOnlyCollection<string> attachments, TimeSpan timeout)
		{
			await _eMailOutputService.SendMessageAsync(outputChannel, ccChannels, bccChannels, subject, message, attachments);
		}
	}
}
