
namespace CYLATRO.Database.Entities.Worker
{
    /// <summary>
    /// Only one request kind exists, so Shutdown has value 0.
    /// </summary>
    public enum WorkerRequest
    {
        /// <summary>
        /// Wird für ein reguläres Herunterfahren des Dienstes verwendet.
        /// </summary>
        Shutdown
    }
}
