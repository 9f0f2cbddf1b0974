namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist
{
    /// <summary>Which attachment file types and which senders are trusted, so their attachments open without asking.</summary>
    public interface IAnhangWhitelistAggregate
    {
        bool IstVertrauenswuerdigeAbsenderAktiv { get; }

        bool DoesAbsenderExist(string absender);
    }
}
