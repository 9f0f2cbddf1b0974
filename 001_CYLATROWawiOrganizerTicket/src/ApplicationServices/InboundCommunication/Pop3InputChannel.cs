/*
 * Fetches new mail from a POP3 mailbox and turns it into tickets and messages, reporting progress
 * through a UI callback. GetNewMessagesAsync opens a connection and seeds the fetcher's known-UID
 * register from the stored UIDs if the fetcher reports it unfilled. It drops stored UIDs that are
 * absent from the fetched id list, then works through the unchecked mails in chunks of _chunkSize.
 * Each chunk's mails are loaded one by one and passed to the ticket-creation service. Depending on
 * the mailbox's delete mode they are then deleted on the server, and they are added to the
 * fetcher's register. TestConnectivityAsync only opens a connection, lists the mailbox and closes
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using cylatroErrorHandling.Extensions;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Inbound.Mailing;
using CYLATRO.Inbound.Mailing.DTOs;
using CYLATRO.Shared;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using Limilabs.Client.POP3;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication
{
    /// <summary>
    /// Input channel for a POP3 mailbox; the connection settings and credentials come from the base
    /// class via MailChannelServerOptions and MailChannelCredentials.
    /// </summary>
    public class Pop3InputChannel : InputChannelBase
    {
        private readonly ICreateTicketsFromMailsService _createTicketsFromMailsService;
        /// <summary>
        /// Number of mail ids taken per chunk; also the progress increment when a chunk yields no
        /// loaded mails.
        /// </summary>
        private readonly int _chunkSize;
        private readonly IPop3MailFetcher _mailFetcher;
        private readonly TicketService _ticketService;

        /// <summary>
        /// Uses a new Pop3MailFetcher; the other constructor lets a caller supply its own fetcher.
        /// </summary>
        public Pop3InputChannel(
            EmailEingangskanalModel model,
            ICreateTicketsFromMailsService createTicketsFromMailsService,
            int chunkSize,
            TimeSpan configuredTimeout,
            TicketService ticketService)
            : this(model, createTicketsFromMailsService, new Pop3MailFetcher(), chunkSize, configuredTimeout, ticketService)
        { }

        public Pop3InputChannel(
            EmailEingangskanalModel model,
            ICreateTicketsFromMailsService createTicketsFromMailsService,
            IPop3MailFetcher mailFetcher,
            int chunkSize,
            TimeSpan configuredTimeout,
            TicketService ticketService)
            : base(model, configuredTimeout)
        {
            CodeGuard.ArgumentNotNull(createTicketsFromMailsService, nameof(createTicketsFromMailsService));
            _createTicketsFromMailsService = createTicketsFromMailsService;
            _chunkSize = chunkSize;
            _ticketService = ticketService;
            _mailFetcher = mailFetcher;
        }

        /// <summary>
        /// Returns the created and updated ticket keys plus the failed mails of all chunks;
        /// progress is reported as a percentage per mailbox key.
        /// </summary>
        public override async Task<CreatedAndUpdatedTickets> GetNewMessagesAsync(
            Action<EmailEingangskanalKey, double> notifyUiOfCurrentProgressAction, User currentUser)
        {
            var createdTickets = new List<TicketKey>();
            var updatedTickets = new List<TicketKey>();
            var unconvertableEmails = new List<UnconvertableEmail>();
            var notCreatedTickets = new HashSet<NotPersistedTicket>();
            var notCreatedMessages = new HashSet<NotPersistedMessage>();

            var pop3ConnectionBuilder = new PopConnectionBuilder();


            using (var mailClient = await pop3ConnectionBuilder.GetValidOpenConnectionAsync(MailChannelServerOptions, MailChannelCredentials))
            {
                // UIDs already recorded for this mailbox and protocol; the set is reused below and
                // shrinks to the outdated ones.
                var storedMqilIds = ExternalCommunicationService.GetKnownEMailUids(Model.Key, Model.Protocol);
                if (!_mailFetcher.IsKnownMailUidsRegisterFilled())
                {
                    InitializeKnownMailUids(storedMqilIds);
                }

                // The set returned here is the one that later counts as the unchecked mails.
                var mailIds = _mailFetcher.LoadNewMessageIds(mailClient);

                // After this, only stored UIDs missing from the fetched ids remain, e.g. stored
                // {a,b,c} and fetched {b,c,d} leaves {a} to be removed.
                storedMqilIds.ExceptWith(mailIds.Select(uid => new Pop3EmailUid(uid)));

                _ticketService.RemoveOutdatedUIDsFromDatabaseBy(Model.Key, storedMqilIds);

                // Nothing to process; the using block disposes the client without PerformClose.
                if (!_mailFetcher.HasUncheckedMails())
                {
                    return CreatedAndUpdatedTickets.Empty();
                }

                // Fixed total used as the denominator for every progress percentage below.
                var numerOfEmails = _mailFetcher.GetNumberOfUncheckedMails();
                var numberOfProcessedMails = 0;

                var currentMailIdAsEmailUid = _mailFetcher.GetAllRelevantMailIds().Select(id => new Pop3EmailUid(id)).Cast<EmailUid>().ToList();
                // Computed once for all chunks and passed to each service call as a fresh set
                // copy.
                var knownTicketsMailIds = _ticketService.GetUnknownUids(Model.Key, currentMailIdAsEmailUid).ToList();
                while (_mailFetcher.HasUncheckedMails())
                {
                    var mails = new List<InboundEmail>();
                    // Takes up to _chunkSize ids for this pass of the loop.
                    var chunkMailIds = _mailFetcher.GetRelevantMailIds(_chunkSize);

                    var shouldInvokeNotifyUiOfCurrentProgress = true;

                    foreach (var id in chunkMailIds)
                    {
                        try
                        {
                            // Checked again for each id; when none are left the UI gets 100 and
                            // the chunk stops, which also suppresses the chunk's own progress
                            // report.
                            if (!_mailFetcher.HasUncheckedMails())
                            {
                                notifyUiOfCurrentProgressAction(Model.Key, 100);
                                shouldInvokeNotifyUiOfCurrentProgress = false;
                                break;
                            }
                            // A mail outside the age limit clears the fetcher's unchecked list and
                            // ends the chunk; the mails already loaded in it are still processed.
                            if (!_mailFetcher.MatchesCriteria(mailClient, id, Model.MaxAgeOfMailInDays))
                            {
                                _mailFetcher.ClearUncheckedMails();
                                notifyUiOfCurrentProgressAction(Model.Key, 100);
                                shouldInvokeNotifyUiOfCurrentProgress = false;
                                break;
                            }
                            mails.Add(_mailFetcher.LoadMail(mailClient, id));
                        }
                        catch (Exception iex)
                        {
                            // The error is logged without rethrowing, so one broken mail does not
                            // stop the run.
                            iex.WriteSilent(handle: true);

                            //wenn z.b. das encoding des mail inhalts ungültig ist, soll zumindest der header der mail geholt werden und eine log mail
                            //geschrieben werden, damit der nutzer infos zum mailausgangsserver zurück läuft
                            try
                            {
                                var header = _mailFetcher.LoadMailHeader(mailClient, id);
                                unconvertableEmails.Add(new UnconvertableEmail(header.From?.EmailAdress, header.Subject, header.ReceiveDate, new Pop3EmailUid(header.Uid)));
                                // The mail is recorded as unconvertable from its header but not
                                // added to mails, so it is neither deleted nor registered as known
                                // here.
                                continue;
                            }
                            catch (Exception innerIex)
                            {
                                // If even the header fails, the mail is skipped with nothing
                                // recorded.
                                innerIex.WriteSilent(handle: true);
                                continue;
                            }
                        }
                    }

                    if (mails.Any())
                    {
                        var createdAndUpdatedTickets = _createTicketsFromMailsService.CreateTicketsAndMessagesFromMails(mails.Select(CreateEMail).ToList(), Model, currentUser, new HashSet<EmailUid>(knownTicketsMailIds));
                        createdTickets.AddRange(createdAndUpdatedTickets.CreatedTickets);
                        updatedTickets.AddRange(createdAndUpdatedTickets.UpdatedTickets);
                        unconvertableEmails.AddRange(createdAndUpdatedTickets.UnconvertableEmails);
                        // The hash sets drop duplicate entries reported across chunks.
                        createdAndUpdatedTickets.NotPersistedTickets.ForEach(x => notCreatedTickets.Add(x));
                        createdAndUpdatedTickets.NotPersistedMessages.ForEach(x => notCreatedMessages.Add(x));

                        // Pop3 UIDs of the mails the service could not convert or persist; they
                        // are kept out of the known register below.
                        var loadedMailIds = createdAndUpdatedTickets.UnconvertableEmails.Select(x => x.Uid).Concat(
                            createdAndUpdatedTickets.NotPersistedTickets.Select(x => x.Uid)).Concat(
                            createdAndUpdatedTickets.NotPersistedMessages.Select(x => x.Uid)).Select(x => x.Pop3Uid);

                        if (this.Model.NachrichtenNachDemAbholenLoeschen == LoeschModus.EndgueltigLoeschen)
                        {
                            var loadedUids = createdAndUpdatedTickets.UnconvertableEmails.Select(x => x.Uid)
                                .Concat(createdAndUpdatedTickets.NotPersistedTickets.Select(x => x.Uid))
                                .Concat(createdAndUpdatedTickets.NotPersistedMessages.Select(x => x.Uid));
                            // Holds this chunk's loaded UIDs minus the failed ones, e.g. chunk
                            // {1,2,3} with 2 not persisted gives {1,3} to delete.
                            var failedMailIds = new HashSet<string>(mails.Select(mail => new Pop3EmailUid(mail.Uid)).Except(loadedUids).Select(x => x.Pop3Uid));
                            _mailFetcher.DeleteMailsOnServer(mailClient, failedMailIds);
                        }

                        // Only mails that went through the service without failing are registered
                        // as known.
                        _mailFetcher.AddToKnownMailIdsRegister(mails.Select(x => x.Uid).Except(loadedMailIds).ToList());
                    }

                    if (shouldInvokeNotifyUiOfCurrentProgress)
                    {
                        // An empty chunk still advances by a full _chunkSize; e.g. 250 mails in
                        // chunks of 100 give 40, then 80, using integer division.
                        var numberOfItemsInThisIteration = mails.IsEmpty() ? _chunkSize : mails.Count;
                        numberOfProcessedMails += numberOfItemsInThisIteration;
                        var currentProgress = numberOfProcessedMails * 100 / numerOfEmails;

                        notifyUiOfCurrentProgressAction(Model.Key, currentProgress);
                    }
                }

                // Closes the session explicitly before the using block disposes the client.
                pop3ConnectionBuilder.PerformClose(mailClient);

                return CreatedAndUpdatedTickets.CreateForMailCrawler(createdTickets, updatedTickets, unconvertableEmails, notCreatedTickets, notCreatedMessages);


            }
        }

        /// <summary>
        /// Any exception from connecting or listing is turned into a failed result carrying its
        /// message.
        /// </summary>
        public override async Task<PostfachTestResult> TestConnectivityAsync()
        {
            try
            {
                var pop3ConnectionBuilder = new PopConnectionBuilder();

                using (var mailClient = await pop3ConnectionBuilder.GetValidOpenConnectionAsync(MailChannelServerOptions, MailChannelCredentials))
                {
                    // Listing the mailbox makes the test reach the server beyond just logging in.
                    mailClient.GetAll();
                    pop3ConnectionBuilder.PerformClose(mailClient);
                }

                return PostfachTestResult.Successful();
            }
            catch(Exception ex)
            {
                return PostfachTestResult.NotSuccessful(ex, ex.Message);
            }
        }

        /// <summary>
        /// Converts the stored UIDs to their Pop3 strings for the fetcher's register.
        /// </summary>
        internal void InitializeKnownMailUids(ISet<EmailUid> ids)
        {
            _mailFetcher.InitializeKnownMailUids(new HashSet<string>(ids.Select(id => id.Pop3Uid)));
        }

        /// <summary>
        /// Maps a fetched mail to the domain Email for this mailbox. From is wrapped in a list so
        /// the same address helper applies, and SingleOrDefault yields null when the sender is
        /// missing.
        /// </summary>
        private Email CreateEMail(InboundEmail mail)
        {
            var from = mail.From != null ? new List<MailAdress> { mail.From } : new List<MailAdress>();
            var fromAdres = GetTicketMessageSubscriberFromAddressList(from).SingleOrDefault();
            var toAdresses = GetTicketMessageSubscriberFromAddressList(mail.To);
            var replyTo = GetTicketMessageSubscriberFromAddressList(mail.ReplyTo);
            var cc = GetTicketMessageSubscriberFromAddressList(mail.Cc);
            var subject = mail.Subject;
            var plainMessage = mail.Message;
            var htmlMessage = mail.HtmlMessage;
            var sentDate = mail.SentDate;
            var receiveDate = mail.ReceiveDate;

            return new Email(
                AssociatedPostfachKey,
                new Pop3EmailUid(mail.Uid),
                subject,
                plainMessage,
                htmlMessage,
                fromAdres,
                cc,
                toAdresses,
                sentDate,
                receiveDate,
                mail.MailAttachments,
                replyTo);
        }
    }
}
