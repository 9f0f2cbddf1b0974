using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace CYLATRO.Database
{
    /// <summary>
    /// Diese Klasse wickelt ein <see cref="IEnumerable{T}"/> mit einer <see cref="IDbCommand"/> samt
    /// ihrer auszuführenden <see cref="IDbConnection"/>.
    /// </summary>
    /// <typeparam name="T"> Der in Vorgang verwendete generische Datentyp.
    /// </typeparam>
    internal class DisposeCommandAfterUsageEnumerableDecorator<T> : IEnumerable<T>
    {
        private readonly bool _closeConnectionOnDisposal;
        private readonly IDbCommand _command;
        private readonly IEnumerable<T> _wrappedInstance;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DisposeCommandAfterUsageEnumerableDecorator{T}"/>-Klasse.
        /// </summary>
        /// <param name="wrappedInstance">
        /// Die in die <see cref="IEnumerable{T}"/>-Klasse zu wickelnde <see cref="IEnumerable{T}"/>-Klasse.
        /// </param>
        /// <param name="command">Die zur Verwendung relevante <see cref="IDbCommand"/>-Klasse.</param>
        /// <param name="closeConnectionOnDisposal">Gibt an, ob <see cref="IDbConnection.Close"/>
        /// aufgerufen werden soll.</param>
        public DisposeCommandAfterUsageEnumerableDecorator(IEnumerable<T> wrappedInstance, IDbCommand command,
            bool closeConnectionOnDisposal)
        {
            _wrappedInstance = wrappedInstance;
            _command = command;
            _closeConnectionOnDisposal = closeConnectionOnDisposal;
        }

        /// <summary>
        /// Aufzählt den relevanten Wert mit verknüpfter Aktion.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            // Each enumeration gets its own decorator, but all of them share the one command and
            // connection.
            return new CloseConnectionAfterUsageEnumeratorDecorator<T>(_wrappedInstance.GetEnumerator(),
                _command, _closeConnectionOnDisposal);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private sealed class CloseConnectionAfterUsageEnumeratorDecorator<T2> : IEnumerator<T2>
        {
            public CloseConnectionAfterUsageEnumeratorDecorator(IEnumerator<T2> wrappedInstance, IDbCommand command, bool closeConnectionOnDisposal)
            {
                _wrappedInstance = wrappedInstance;
                _command = command;
                _closeConnectionOnDisposal = closeConnectionOnDisposal;
            }

            private readonly bool _closeConnectionOnDisposal;
            private readonly IDbCommand _command;
            private readonly IEnumerator<T2> _wrappedInstance;

            /// <summary>
            /// Reads of the current item run through DbConnectionHelpers.Execute with the command's
            /// connection.
            /// </summary>
            public T2 Current => DbConnectionHelpers.Execute(_command.Connection, () => _wrappedInstance.Current, false);

            public void Dispose()
            {
                // The wrapped enumerator is disposed before the command is cancelled and the
                // connection closed.
                _wrappedInstance.Dispose();
                try
                {
                    // Cancel lets the server stop sending rows when enumeration ends early; a
                    // failure here is ignored so that the connection can still be closed.
                    _command.Cancel();
                }
                catch (Exception)
                {
                    //We did our best
                }

                // The connection is left open when the caller owns it.
                if (!_closeConnectionOnDisposal)
                    return;
                try
                {
                    if (_command.Connection.State != ConnectionState.Closed)
                        _command.Connection.Close();
                }
                catch (Exception ex)
                {
                    // Errors on close get connection details added and are rethrown, unlike errors
                    // from Cancel.
                    DbConnectionHelpers.AppendErrorDetails(_command.Connection, ex);
                    throw;
                }
            }

            public bool MoveNext()
            {
                // Each step of enumeration runs through DbConnectionHelpers.Execute, the same as
                // reading Current.
                return DbConnectionHelpers.Execute(_command.Connection, () => _wrappedInstance.MoveNext(), false);
            }

            public void Reset()
            {
                _wrappedInstance.Reset();
            }

            object IEnumerator.Current => Current;
        }
    }
}
