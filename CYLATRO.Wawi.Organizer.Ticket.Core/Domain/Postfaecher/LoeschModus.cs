namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher
{
    /// <summary>What happens on the server to a mail once it has become a ticket or message.</summary>
    public enum LoeschModus
    {
        NichtLoeschen = 0,
        InPapierkorbVerschieben = 1,
        EndgueltigLoeschen = 2,
    }
}
