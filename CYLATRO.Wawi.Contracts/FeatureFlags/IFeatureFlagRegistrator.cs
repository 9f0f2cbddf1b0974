namespace CYLATRO.Wawi.FeatureFlags.Core.Contracts.ApplicationsServices
{
    /// <summary>
    /// Makes a module's feature flags known to the program (optional: a module goes on without it).
    /// </summary>
    public interface IFeatureFlagRegistrator
    {
        void Register(FeatureFlag featureFlag);
    }
}
