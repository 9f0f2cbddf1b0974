namespace CYLATRO.Framework.Database.Configuration
{
    /// <summary>
    /// The database settings an <see cref="IDatabaseSettingsProvider"/> hands out once they are available.
    /// No caller reads a member of it yet.
    /// </summary>
    public class DatabaseSettingOptions
    {
    }
}
