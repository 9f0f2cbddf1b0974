/*
 * Bundles the key of a stored message address with its channel type, address text and
 * availability, all immutable. The details loaders build these from address rows as e-mail
 * channels with Availability.None.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>An address a message came from or an answer goes to (Ticketsystem.tNachrichtAdresse).</summary>
    public sealed class ResponseChannel
    {
        public ResponseChannel(AntwortkanalKey key, OutputChannelType type, string responseAddress, Availability availability)
        {
            Key = key;
            Type = type;
            ResponseAddress = responseAddress;
            Availability = availability;
        }

        public AntwortkanalKey Key { get; }

        public OutputChannelType Type { get; }

        public string ResponseAddress { get; }

        public Availability Availability { get; }
    }
}
