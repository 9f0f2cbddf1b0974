namespace CYLATRO.Database
{
    /// <summary>
    /// 50000 is error for custom sql error message.
    /// </summary>
    //https://docs.microsoft.com/de-de/sql/relational-databases/errors-events/database-engine-events-and-errors
    public enum SqlErrorCodes
    {
        /// <summary>
        /// These values match SQL Server error numbers and must not be renumbered.
        /// </summary>
        SessionKilled = 596,
        Deadlock = 1205,
        InsufficientDiskSpace = 1101,
        LicenseLimit = 1827,
        /// <summary>
        /// 50000 is the number SQL Server gives to RAISERROR calls that pass a message text instead
        /// of a message id.
        /// </summary>
        Custom = 50000
    }
}
