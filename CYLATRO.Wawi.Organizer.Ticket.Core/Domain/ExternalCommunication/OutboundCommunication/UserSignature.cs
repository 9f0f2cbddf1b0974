using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication
{
    /// <summary>A user's signature for answers sent through one outgoing mailbox.</summary>
    public sealed class UserSignature
    {
        public UserSignature(BenutzerKey benutzerKey, AusgangskanalKey postfachKey, string signatureHtml, bool signaturDesStandardPostausgangs)
        {
            BenutzerKey = benutzerKey;
            PostfachKey = postfachKey;
            SignatureHtml = signatureHtml;
            SignaturDesStandardPostausgangs = signaturDesStandardPostausgangs;
        }

        public BenutzerKey BenutzerKey { get; }

        public AusgangskanalKey PostfachKey { get; }

        public string SignatureHtml { get; }

        /// <summary>True when the mailbox is the standard outgoing mailbox (tickets users create answer through it).</summary>
        public bool SignaturDesStandardPostausgangs { get; }
    }
}
