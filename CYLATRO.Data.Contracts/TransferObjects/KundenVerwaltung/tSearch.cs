namespace CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung
{
    /// <summary>A row of the session's search table #tSearch: the key of one record a search found.</summary>
    public class tSearch
    {
        public int kPk { get; set; }
    }
}
