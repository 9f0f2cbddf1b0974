namespace CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations
{
    /// <summary>The way an answer leaves the service desk.</summary>
    public enum OutputChannelType
    {
        Email = 0
    }
}
