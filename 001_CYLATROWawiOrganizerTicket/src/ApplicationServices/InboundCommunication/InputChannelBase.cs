/*
 * Abstract base for an inbound mail channel tied to one mailbox model. The constructor copies the
 * model's server address, port, cryptography and credentials into mail server option objects, and
 * also keeps the model's key and interval. Subclasses implement fetching new messages into created
 * and updated tickets, with progress reported per mailbox key, and testing the connection. They
 * can use the static helper to normalize mail addresses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Inbound.Mailing.Configuration;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication
{
    public abstract class InputChannelBase
    {
        public EmailEingangskanalKey AssociatedPostfachKey { get; }

        public int IntervalInMinutes { get; }

        public MailServerOptions MailChannelServerOptions { get; }

        public MailServerCredentials MailChannelCredentials { get; }

        public string PostfachName => Model.Name;

        public EmailEingangskanalKey GetAssociatedPostfachKey() => AssociatedPostfachKey;

        protected internal readonly EmailEingangskanalModel Model;

        public abstract Task<CreatedAndUpdatedTickets> GetNewMessagesAsync( System.Action<EmailEingangskanalKey, double> notifyUiOfCurrentProgressAction, User currentUser );

        public abstract Task<PostfachTestResult> TestConnectivityAsync();

        protected InputChannelBase( EmailEingangskanalModel model, System.TimeSpan configuredTimeout )
        {
            // Checked before any member of the model is read below.
            model.ArgumentNotNull( nameof(model) );

            Model = model;

            // The single configured timeout is passed for both timeout arguments.
            MailChannelServerOptions = new MailServerOptions( model.ServerAddress, model.ServerPort, model.Cryptography, configuredTimeout, configuredTimeout );
            MailChannelCredentials   = new MailServerCredentials( model.Username, model.UserPassword );

            AssociatedPostfachKey = model.Key;
            IntervalInMinutes     = model.IntervalInMinutes;
        }

        private protected static List<string> GetTicketMessageSubscriberFromAddressList( IList<CYLATRO.Inbound.Mailing.DTOs.MailAdress> address )
        {
            return address?.Select( x => x.EmailAdress?.ToLowerInvariant() ).Where( x => !string.IsNullOrEmpty( x ) ).ToList();
        }
    }
}
