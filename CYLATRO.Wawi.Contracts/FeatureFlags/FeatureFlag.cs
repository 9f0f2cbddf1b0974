namespace CYLATRO.Wawi.FeatureFlags.Core.Contracts
{
    /// <summary>
    /// A feature that can be switched on or off by name.
    /// </summary>
    public sealed class FeatureFlag
    {
        public FeatureFlag(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
