using CYLATRO.Wawi.Amazon.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Repricer.Contracts.ApplicationServices.Task
{
    /// <summary>
    /// The repricer's tasks per storefront.
    /// </summary>
    public interface ITaskService
    {
        /// <summary>
        /// Number of active tasks of the storefront.
        /// </summary>
        int CountActiveByPlatform(Platform platform);

        /// <summary>
        /// Deactivates every active task of the storefront.
        /// </summary>
        void DeactivateAllByPlatform(Platform platform);
    }
}
