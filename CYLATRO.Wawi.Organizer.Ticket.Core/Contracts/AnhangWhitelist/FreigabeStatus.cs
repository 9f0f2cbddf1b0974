namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist
{
    /// <summary>Release state of a message attachment (Ticketsystem.tNachrichtAnhang.nFreigabeStatus).</summary>
    public enum FreigabeStatus
    {
        /// <summary>Added by a user or from a trusted sender; opens without asking.</summary>
        New = 0,

        /// <summary>From an unknown sender or of a file type not on the whitelist; asks before opening.</summary>
        Flagged = 1,

        /// <summary>May not be downloaded.</summary>
        LockedForDownload = 2,

        /// <summary>A user released a flagged attachment.</summary>
        ShareAccepted = 3,

        /// <summary>A user removed the attachment.</summary>
        WasDeleted = 4,
    }
}
