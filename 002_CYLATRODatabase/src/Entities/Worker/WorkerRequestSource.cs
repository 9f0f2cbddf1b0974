
namespace CYLATRO.Database.Entities.Worker
{
    /// <summary>
    /// Values follow declaration order, Ameise 0 and DatabaseUpdate 1; keep that order.
    /// </summary>
    public enum WorkerRequestSource
    {
        /// <summary>
        /// Der jeweilige Befehl wird über ein Ameise-Shutdown ausgelöst.
        /// </summary>
        Ameise,
        /// <summary>
        /// Der jeweilige Befehl wird durch ein Datenbank-Update ausgelöst.
        /// </summary>
        DatabaseUpdate
    }
}
