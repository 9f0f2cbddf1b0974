using log4net;

namespace cylatroErrorHandling.Extensions
{
    /// <summary>Writes an exception to the program's log without bothering the user.</summary>
    public static class ExceptionWriter
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ExceptionWriter));

        public static void WriteSilent(Exception exception, bool includeEnvironment = false)
        {
            if (exception == null)
            {
                return;
            }

            Log.Error(includeEnvironment
                ? $"{exception.Message} (Rechner {Environment.MachineName}, Benutzer {Environment.UserName}, {Environment.OSVersion})"
                : exception.Message, exception);
        }
    }

    public static class ExceptionExtensions
    {
        /// <summary>Logs the exception silently; <paramref name="handle"/> marks it as dealt with by the caller.</summary>
        public static void WriteSilent(this Exception exception, bool handle = false) => ExceptionWriter.WriteSilent(exception);
    }
}
