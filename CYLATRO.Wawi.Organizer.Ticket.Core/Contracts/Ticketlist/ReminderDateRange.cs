namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>Reminder date window a saved filter asks for.</summary>
    public enum ReminderDateRange
    {
        /// <summary>No reminder date set.</summary>
        KeineMehr = 0,

        /// <summary>Reminder date reached (now or earlier).</summary>
        Erreicht = 1,
        NaechstenZweiStunden = 2,
        NaechstenAchtStunden = 3,
        NaechstenVierundzwanzigStunden = 4,
        NaechstesSiebenTage = 5,
        NaechstesVierzehnTage = 6,
        NaechstesDreissigTage = 7,

        /// <summary>Reminder date more than thirty days ahead.</summary>
        NaechstesMehrAlsDreissigTage = 8
    }
}
