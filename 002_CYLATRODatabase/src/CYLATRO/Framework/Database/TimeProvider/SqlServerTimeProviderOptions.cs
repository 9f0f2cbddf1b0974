namespace CYLATRO.Framework.Database.TimeProvider;

/// <summary>
/// Options for using sql server time as time source.
/// </summary>
public sealed class SqlServerTimeProviderOptions
{
    /// <summary>
    /// Section name
    /// </summary>
    public const string SectionName = "TimeProvider:SqlServer";

    /// <summary>
    /// Gets or sets a value indicating how often the sql server time must be synchronized.
    /// Default: 300
    /// </summary>
    public int RefreshIntervalSeconds { get; set; } = 300;
}
