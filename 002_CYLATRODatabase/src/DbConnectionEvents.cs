/*
 * Provides one process-wide ConnectionLost event that outside code can subscribe to. Only code in
 * this assembly can raise it, through OnConnectionLost, and the private constructor keeps Instance
 * as the sole object.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database
{
    [ExcludeFromCodeCoverage]
    public sealed class DbConnectionEvents
    {
        private DbConnectionEvents()
        {
        }

        public event EventHandler<ConnectionLostEventArgs> ConnectionLost;

        internal void OnConnectionLost(ConnectionLostEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }

            var handler = ConnectionLost;

            handler?.Invoke(this, args);
        }

        public static readonly DbConnectionEvents Instance = new DbConnectionEvents();
    }
}
