namespace CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen
{
    /// <summary>Whose saved search filter it is: one user's own filter.</summary>
    public enum SuchfilterModus
    {
        Benutzer = 0,
    }
}
