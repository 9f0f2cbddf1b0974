namespace CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations
{
    /// <summary>Whether a message, note or call came in from the contact or went out to them.</summary>
    public enum MessageDirection
    {
        Incoming = 0,
        Outgoing = 1
    }
}
