namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist
{
    /// <summary>Whether a trusted sender is one mail address or a whole domain.</summary>
    public enum AbsenderTyp
    {
        Email = 0,
        Domain = 1,
    }

    /// <summary>A file type (extension without dot) whose attachments open without asking.</summary>
    public interface IErlaubterDateityp
    {
        string Dateityp { get; }
    }

    /// <summary>A sender (address or domain) whose attachments open without asking.</summary>
    public interface IVertrauenswuerdigerAbsender
    {
        string Absender { get; }

        AbsenderTyp Typ { get; }
    }
}
