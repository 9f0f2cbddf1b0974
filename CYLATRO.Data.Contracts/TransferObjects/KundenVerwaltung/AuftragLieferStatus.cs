using System.ComponentModel;

namespace CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung
{
    /// <summary>Whether a sales order went out: a delivery note exists for it or not.</summary>
    public enum AuftragLieferStatus
    {
        [Description("Offen")]
        Offen = 0,

        [Description("Geliefert")]
        Geliefert = 1,
    }
}
