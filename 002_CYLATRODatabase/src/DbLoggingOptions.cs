namespace CYLATRO.Database
{
    public enum DbLoggingOptions
    {
        Default,
        /// <summary>
        /// SkipLogging leaves the command out of the log, for instance for noisy or sensitive
        /// statements.
        /// </summary>
        SkipLogging,
        /// <summary>
        /// The query text is logged too (Sql.GetLogger hands out the full logger instead of the error-only one).
        /// </summary>
        AllowQueryLoggingIfAvailable
    }
}
