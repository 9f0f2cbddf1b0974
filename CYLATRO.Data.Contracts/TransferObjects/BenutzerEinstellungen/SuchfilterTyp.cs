namespace CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen
{
    /// <summary>The screen a saved search filter belongs to.</summary>
    public enum SuchfilterTyp
    {
        Ticketsystem = 0,
    }
}
