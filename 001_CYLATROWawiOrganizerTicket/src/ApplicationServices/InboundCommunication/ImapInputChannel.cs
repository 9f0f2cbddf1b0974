/*
 * Polls an IMAP mailbox, turns mails the ticket database does not yet know into tickets or
 * messages, and then moves the handled mails to the trash or deletes them, depending on the
 * channel's settings. The mail fetcher carries the state between the steps. The constructor seeds
 * it with the stored newest UID, GetNewMessagesAsync drains its unchecked UIDs in chunks, and the
 * final starting point is written back to the database. Mails that fail to load, convert or
 * persist are returned with the created and updated ticket keys, and they pull the stored starting
 * point back so a later run sees them again.
 */
using CYLATRO.Shared.Extensions;
using CYLATRO.Inbound.Mailing;
using CYLATRO.Inbound.Mailing.DTOs;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using cylatroErrorHandling.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Limilabs.Client.IMAP;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication
{
	public class ImapInputChannel : InputChannelBase
	{
		/// <summary>
		/// The fetcher is shared by the constructor, GetNewMessagesAsync and ResetNeuesteUniqueId,
		/// which all read or set its starting point.
		/// </summary>
		private readonly IImapMailFetcher _mailFetcher;
		private readonly ICreateTicketsFromMailsService _createTicketsFromMailsService;
		/// <summary>
		/// Number of UIDs taken from the fetcher per batch; each batch is loaded, converted and
		/// moved or deleted before the next one starts.
		/// </summary>
		private readonly int _chunkSize;
		private readonly TicketService _ticketService;

		public ImapInputChannel(EmailEingangskanalModel model, ICreateTicketsFromMailsService createTicketsFromMailsService, IImapMailFetcher imapMailFetcher, int chunkSize, TimeSpan configuredTimeout, TicketService ticketService)
			: base(model, configuredTimeout)
		{
			// Only this dependency is null-checked here; the connectivity tester passes null for
			// ticketService, which TestConnectivityAsync never touches.
			createTicketsFromMailsService.ArgumentNotNull(nameof(createTicketsFromMailsService));
			_chunkSize = chunkSize;
			_ticketService = ticketService;
			_createTicketsFromMailsService = createTicketsFromMailsService;
			_mailFetcher = imapMailFetcher;
			// Resumes from the newest UID stored on the channel model.
			_mailFetcher.SetStartingPoint(model.NeuesteUniqueIdImap);
		}

		public ImapInputChannel(EmailEingangskanalModel model, ICreateTicketsFromMailsService createTicketsFromMailsService, int chunkSize, TimeSpan configuredTimeout, TicketService ticketService)
			: this(model, createTicketsFromMailsService, new ImapMailFetcher(), chunkSize, configuredTimeout, ticketService) { }

		/// <summary>
		/// Runs the whole poll on one IMAP connection and reports progress per batch through the
		/// callback as a percentage.
		/// </summary>
		public override async Task<CreatedAndUpdatedTickets> GetNewMessagesAsync(Action<CYLATRO.Data.Contracts.Keys.Ticketsystem.EmailEingangskanalKey, double> notifyUiOfCurrentProgressAction, User currentUser)
		{
			var connectionBuilder = new ImapConnectionBuilder();

			using (var imap = await connectionBuilder.GetValidOpenConnectionAsync(MailChannelServerOptions, MailChannelCredentials))
			{
				// The trash folder is looked up once and reused for every batch.
				var trashFolder = new CommonFolders(imap.GetFolders()).Trash;
				var allUidsInInbox = _mailFetcher.GetAllUidsInInbox(imap);
				var knownEMailUids = ExternalCommunicationService.GetKnownEMailUids(Model.Key, Model.Protocol);
				// Keeps only known UIDs that are no longer in the inbox; for example, known
				// {1,2,3} and inbox {2,3,4} leaves {1}, which is then purged from the database.
				knownEMailUids.ExceptWith(allUidsInInbox.Select(uid => new ImapEmailUid(uid)));
				_ticketService.RemoveOutdatedUIDsFromDatabaseBy(Model.Key, knownEMailUids);
				var allUidsWithinTimeRange = _mailFetcher.LoadMatchingMails(imap, Model.GeleseneNachrichtenAbholen, Model.MaxAgeOfMailInDays);
				if (allUidsWithinTimeRange.IsEmpty())
				{
					return CreatedAndUpdatedTickets.Empty();
				}
				// The UIDs the ticket database has not seen yet; they are handed to the creation
				// service as a set for each batch.
				var unknownUids = _ticketService.GetUnknownUids(Model.Key, allUidsWithinTimeRange.Select(id => new ImapEmailUid(id)).Cast<EmailUid>().ToList()).ToList();
				if (unknownUids.IsEmpty())
				{
					return CreatedAndUpdatedTickets.Empty();
				}

				// The percentage is based on every mail in the time range, not only the unknown
				// ones.
				var total = allUidsWithinTimeRange.Count;
				var processed = 0;
				var createdTicketKeys = new List<CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketKey>();
				var updatedTicketKeys = new List<CYLATRO.Data.Contracts.Keys.Ticketsystem.TicketKey>();
				var unconvertableEMails = new List<UnconvertableEmail>();
				var notCreatedTickets = new HashSet<NotPersistedTicket>();
				var notCreatedMessages = new HashSet<NotPersistedMessage>();

				while (_mailFetcher.HasUncheckedMails())
				{
					var currentMailSequenceForConversion = _mailFetcher.TakeUncheckedMailsFromQueue(_chunkSize);
					var inboundEmails = new List<InboundEmail>();
					foreach (var uid in currentMailSequenceForConversion)
					{
						// If the full mail cannot be loaded, the header is tried so the mail can
						// still be reported as unconvertable; if that fails too, the mail is only
						// logged and left out of this run.
						try
						{
							var imapMessage = _mailFetcher.GetMailFromId(imap, uid);
							inboundEmails.Add(imapMessage);
						}
						catch (Exception ex)
						{
							ex.WriteSilent();

							try
							{
								var header = _mailFetcher.GetMailHeaderFromId(imap, uid);
								unconvertableEMails.Add(new UnconvertableEmail(header.From?.EmailAdress, header.Subject, header.ReceiveDate, new ImapEmailUid(Convert.ToInt64(header.Uid))));
							}
							catch (Exception unex)
							{
								unex.WriteSilent();
							}
						}
					}

					var emails = inboundEmails.Select(CreateEMail).ToList();
					var documentsCreationResult = _createTicketsFromMailsService.CreateTicketsAndMessagesFromMails(emails, Model, currentUser, new HashSet<EmailUid>(unknownUids));
					createdTicketKeys.AddRange(documentsCreationResult.CreatedTickets);
					updatedTicketKeys.AddRange(documentsCreationResult.UpdatedTickets);
					unconvertableEMails.AddRange(documentsCreationResult.UnconvertableEmails);
					documentsCreationResult.NotPersistedTickets.ForEach(x => notCreatedTickets.Add(x));
					documentsCreationResult.NotPersistedMessages.ForEach(x => notCreatedMessages.Add(x));
					// UIDs that ended up unconvertable or not persisted in this batch; subtracting
					// them from the loaded mails leaves the UIDs that went through, and only those
					// are moved or deleted below.
					var succeslyHandledUids = documentsCreationResult.UnconvertableEmails.Select(x => Convert.ToInt64(x.Uid)).Concat(documentsCreationResult.NotPersistedTickets.Select(x => x.Uid.ImapUid)).Concat(documentsCreationResult.NotPersistedMessages.Select(x => x.Uid.ImapUid));
					var notHandledUids = inboundEmails.Select(mail => Convert.ToInt64(mail.Uid)).Except(succeslyHandledUids);
					// Any other deletion mode leaves the mails on the server.
					switch (Model.NachrichtenNachDemAbholenLoeschen)
					{
						case LoeschModus.InPapierkorbVerschieben:
							_mailFetcher.MoveMailsToPaperbin(imap, new System.Collections.Generic.HashSet<long>(notHandledUids), trashFolder);
							break;
						case LoeschModus.EndgueltigLoeschen:
							_mailFetcher.DeleteMailsOnServer(imap, new System.Collections.Generic.HashSet<long>(notHandledUids));
							break;
					}

					processed += inboundEmails.Count;
					// Integer division truncates, so 7 of 30 mails reports 23.
					var prozent = (processed * 100) / total;
					notifyUiOfCurrentProgressAction(Model.Key, prozent);
				}
				var createdAndUpdatedTickets = CreatedAndUpdatedTickets.CreateForMailCrawler(createdTicketKeys, updatedTicketKeys, unconvertableEMails, notCreatedTickets, notCreatedMessages);
				var notSuccessfullySavedUids = createdAndUpdatedTickets.GetErrors().OfType<ImapEmailUid>().ToList();
				var maximumMailUid = 0L;
				if(notSuccessfullySavedUids.Count > 0)
				{
					// The starting point falls to just below the lowest failed UID, so failures at
					// 105 and 110 give 104 and the next run reaches them again.
					maximumMailUid = GetNewStartingPointFromIncompleteList(notSuccessfullySavedUids);
					_mailFetcher.SetStartingPoint(maximumMailUid);
				}
				else
				{
					// With no failures the fetcher's current starting point is kept; if it has
					// none, 0 is stored.
					var uid = _mailFetcher.GetCurrentStartingPoint();
					if (uid != null)
					{
						maximumMailUid = uid.Value;
					}
				}
				
				MarkPostfachStartingPointInDatabase(new ImapEmailUid(maximumMailUid));
				connectionBuilder.PerformClose(imap);
				return createdAndUpdatedTickets;
			}
		}

		/// <summary>
		/// Counts as successful when the inbox can be selected and searched; any exception becomes
		/// a failed result with its message.
		/// </summary>
		public override async Task<PostfachTestResult> TestConnectivityAsync()
		{
			try
			{
				var connectionBuilder = new ImapConnectionBuilder();

				using (var imap = await connectionBuilder.GetValidOpenConnectionAsync(MailChannelServerOptions, MailChannelCredentials))
				{
					imap.SelectInbox();
					imap.Search(Flag.All);
					connectionBuilder.PerformClose(imap);
				}

				return PostfachTestResult.Successful();
			}
			catch (Exception ex)
			{
				return PostfachTestResult.NotSuccessful(ex, ex.Message);
			}
		}

		private long GetNewStartingPointFromIncompleteList(List<ImapEmailUid> notSuccessfullySavedUids) => notSuccessfullySavedUids.Min(x => x.ImapUid) - 1;

		private void MarkPostfachStartingPointInDatabase(ImapEmailUid maximumMailUid) => ExternalCommunicationService.MarkStartingPointForPostfach(Model.Key, maximumMailUid);

		private Email CreateEMail(InboundEmail mail)
		{
			// A missing sender yields an empty list, so SingleOrDefault gives null instead of
			// throwing.
			var ticketMessageSubscriberFrom = GetTicketMessageSubscriberFromAddressList(mail.From != null ? new List<MailAdress> { mail.From } : new List<MailAdress>()).SingleOrDefault();
			var ticketMessageSubscriberTo = GetTicketMessageSubscriberFromAddressList(mail.To);
			var ticketMessageSubscriberReplyTo = GetTicketMessageSubscriberFromAddressList(mail.ReplyTo);
			var ticketMessageSubscriberCC = GetTicketMessageSubscriberFromAddressList(mail.Cc);
			var subject = mail.Subject;
			var message = mail.Message;
			var htmlMessage = mail.HtmlMessage;
			var sentDate = mail.SentDate;
			var receiveDate = mail.ReceiveDate;
			return new Email(
				AssociatedPostfachKey,
				new ImapEmailUid(Convert.ToInt64(mail.Uid)),
				subject,
				message,
				htmlMessage,
				ticketMessageSubscriberFrom,
				ticketMessageSubscriberCC,
				ticketMessageSubscriberTo,
				sentDate,
				receiveDate,
				mail.MailAttachments,
				ticketMessageSubscriberReplyTo);
		}

		/// <summary>
		/// Clears the fetcher's starting point to null.
		/// </summary>
		internal void ResetNeuesteUniqueId()
		{
			_mailFetcher.SetStartingPoint(null);
		}
	}
}
