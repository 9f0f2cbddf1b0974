namespace CYLATRO.Data.Contracts.TransferObjects.Authorization
{
    /// <summary>
    /// A right a user can be granted; a right is stored by its name.
    /// </summary>
    public enum BenutzerRecht
    {
        AdvBM_Excel_Benutzen,
        AmazonRepricerEinstellungAendern,
        ArtikelPreiseHistorieAbfragen,
        ErweiterterAbzug,
        ExportDaten,
        Kundenverwaltung_Historie_UserAllowedToDeleteAll,
        Kundenverwaltung_Kunden_Anlegen,
        ListViewEditor_UserSelector_Benutzeroberflaeche_Freischalten,
        ListViewEditor_UserSelector_Benutzeroberflaeche_Freischalten_FuerAnderenBenutzer,
        ListView_CopySelectedRowsToClipboard,
        TICKET_SYSTEM,
        Tabellenlisten,
    }
}
