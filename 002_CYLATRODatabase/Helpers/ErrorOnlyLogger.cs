using System;
using log4net;
using log4net.Core;
using log4net.Repository;

namespace CYLATRO.Database
{
    /// <summary>
    /// The logger used unless query logging is allowed (<see cref="Sql.GetLogger"/>): it hands warnings, errors and
    /// fatal messages (a failed command is logged as a warning) on to the wrapped logger and drops debug and info,
    /// i.e. the SQL text and durations.
    /// </summary>
    internal sealed class ErrorOnlyLogger : LogImpl
    {
        public ErrorOnlyLogger(ILog logger)
            : base(new Filter((logger ?? throw new ArgumentNullException(nameof(logger))).Logger))
        {
        }

        private sealed class Filter : ILogger
        {
            private readonly ILogger _inner;

            public Filter(ILogger inner)
            {
                _inner = inner;
            }

            public string Name => _inner.Name;

            public ILoggerRepository Repository => _inner.Repository;

            public bool IsEnabledFor(Level level) => Passes(level) && _inner.IsEnabledFor(level);

            public void Log(Type callerStackBoundaryDeclaringType, Level level, object message, Exception exception)
            {
                if (Passes(level))
                    _inner.Log(callerStackBoundaryDeclaringType, level, message, exception);
            }

            public void Log(LoggingEvent logEvent)
            {
                if (logEvent != null && Passes(logEvent.Level))
                    _inner.Log(logEvent);
            }

            private static bool Passes(Level level) => level != null && level >= Level.Warn;
        }
    }
}
