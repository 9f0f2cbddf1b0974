namespace CYLATRO.Database
{
    public enum DbLoggingOptions
    {
        Default,
        /// <summary>
        /// SkipLogging leaves the command out of the log, for instance for noisy or sensitive
        /// statements.
        /// </summary>
        SkipLogging
    }
}
