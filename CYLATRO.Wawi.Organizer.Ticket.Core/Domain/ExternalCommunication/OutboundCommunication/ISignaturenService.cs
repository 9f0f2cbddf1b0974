using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication
{
    /// <summary>The users' signatures per outgoing mailbox.</summary>
    public interface ISignaturenService
    {
        IList<UserSignature> GetByUsers(List<BenutzerKey> benutzer);
    }
}
