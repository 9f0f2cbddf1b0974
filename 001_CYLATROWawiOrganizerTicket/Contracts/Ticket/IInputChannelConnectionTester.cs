using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.InboundCommunication
{
    /// <summary>Whether a mailbox's server answers on its port at all.</summary>
    public interface IInputChannelConnectionTester
    {
        Task<MailServerConnectionResult> IsConnectionAvailableAsync(string channelName, string serverAdress, int portNumber);
    }
}
