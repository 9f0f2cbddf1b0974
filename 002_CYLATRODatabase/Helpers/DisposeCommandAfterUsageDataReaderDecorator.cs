/*
 * Wraps a data reader so that ending the read also releases the command behind it. Close and
 * Dispose both run one Release, which disposes the reader, then the command, and optionally closes
 * the connection. Every other IDataReader member passes straight to the wrapped reader. The
 * _released flag makes Release run at most once, so Close followed by Dispose does nothing twice.
 */
using System;
using System.Data;

namespace CYLATRO.Database
{
    /// <summary>
    /// A reader handed out for a command whose connection was opened just for it: closing or disposing the reader
    /// also disposes the command and, if asked, closes the connection (like
    /// <see cref="DisposeCommandAfterUsageEnumerableDecorator{T}"/> for enumerations).
    /// </summary>
    internal sealed class DisposeCommandAfterUsageDataReaderDecorator : IDataReader
    {
        private readonly IDataReader _reader;
        private readonly IDbCommand _command;
        private readonly bool _closeConnectionOnDisposal;
        /// <summary>
        /// Set before any disposal, so a second Close or Dispose returns at once.
        /// </summary>
        private bool _released;

        public DisposeCommandAfterUsageDataReaderDecorator(IDataReader reader, IDbCommand command, bool closeConnectionOnDisposal)
        {
            // A null reader or command throws at construction, so Release needs no null checks for
            // them.
            _reader = reader ?? throw new ArgumentNullException(nameof(reader));
            _command = command ?? throw new ArgumentNullException(nameof(command));
            _closeConnectionOnDisposal = closeConnectionOnDisposal;
        }

        public void Close() => Release();

        public void Dispose() => Release();

        private void Release()
        {
            if (_released) return;
            _released = true;

            _reader.Dispose();
            // The connection is taken before the command is disposed, so the reference is in hand
            // whatever Dispose does to the command.
            var connection = _command.Connection;
            _command.Dispose();

            // The connection goes to CloseAndForget only when closing was requested and it is not
            // already Closed; a Broken connection, for example, still gets closed.
            if (_closeConnectionOnDisposal && connection != null && connection.State != ConnectionState.Closed)
                DbConnectionHelpers.CloseAndForget(connection);
        }

        public object this[int i] => _reader[i];
        public object this[string name] => _reader[name];
        public int Depth => _reader.Depth;
        /// <summary>
        /// Reports closed after Release, whatever the inner reader says.
        /// </summary>
        public bool IsClosed => _released || _reader.IsClosed;
        public int RecordsAffected => _reader.RecordsAffected;
        public int FieldCount => _reader.FieldCount;
        public bool GetBoolean(int i) => _reader.GetBoolean(i);
        public byte GetByte(int i) => _reader.GetByte(i);
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => _reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        public char GetChar(int i) => _reader.GetChar(i);
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) => _reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        public IDataReader GetData(int i) => _reader.GetData(i);
        public string GetDataTypeName(int i) => _reader.GetDataTypeName(i);
        public DateTime GetDateTime(int i) => _reader.GetDateTime(i);
        public decimal GetDecimal(int i) => _reader.GetDecimal(i);
        public double GetDouble(int i) => _reader.GetDouble(i);
        public Type GetFieldType(int i) => _reader.GetFieldType(i);
        public float GetFloat(int i) => _reader.GetFloat(i);
        public Guid GetGuid(int i) => _reader.GetGuid(i);
        public short GetInt16(int i) => _reader.GetInt16(i);
        public int GetInt32(int i) => _reader.GetInt32(i);
        public long GetInt64(int i) => _reader.GetInt64(i);
        public string GetName(int i) => _reader.GetName(i);
        public int GetOrdinal(string name) => _reader.GetOrdinal(name);
        public DataTable GetSchemaTable() => _reader.GetSchemaTable();
        public string GetString(int i) => _reader.GetString(i);
        public object GetValue(int i) => _reader.GetValue(i);
        public int GetValues(object[] values) => _reader.GetValues(values);
        public bool IsDBNull(int i) => _reader.IsDBNull(i);
        /// <summary>
        /// NextResult and Read only move the inner reader and never trigger Release when the data
        /// ends; only Close or Dispose does.
        /// </summary>
        public bool NextResult() => _reader.NextResult();
        public bool Read() => _reader.Read();
    }
}
