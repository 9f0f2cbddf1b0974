/*
 * Holds a command whose reader is opened lazily by whichever query method runs first. That method
 * gets a batch from the command's connection and executes the reader; later calls keep reading
 * from the same reader. QueryLazy maps each row into T through the type mapping, column mapper,
 * serialization handler and persistence manager. The scalar methods read column 0 of the next row.
 * MoveToNextResultSet advances through result sets and disposes everything once none remain. Every
 * query method logs errors and successes through DbCommandHelpers and then triggers the latency
 * simulator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CYLATRO.Database.Latency;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;
using cylatroTools.Serialization.Data;
using log4net;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Database;

internal class DatabaseResult : IDatabaseResult
{
    /// <summary>
    /// Null until the first query call. A non-null reader means the command has already executed.
    /// </summary>
    private IDataReader _reader;
    private readonly IDbCommand _command;
    /// <summary>
    /// The batch connection obtained for this command, disposed together with the command and
    /// reader.
    /// </summary>
    private IDatabaseConnection _connection;
    /// <summary>
    /// Restarted only at the start of QueryLazy. The scalar methods pass it to logging without
    /// restarting it.
    /// </summary>
    private readonly Stopwatch _stopwatch = new();

    public DatabaseResult(IDbCommand command)
    {
        _command = command;
    }

    protected virtual void Dispose(bool disposing)
    {
        // The IsDisposed check makes repeated Dispose calls harmless. With disposing false, the
        // object is only marked as disposed.
        if (!IsDisposed)
        {
            if (disposing)
            {
                _connection?.Dispose();
                _command?.Dispose();
                _reader?.Dispose();
            }
            IsDisposed = true;
        }
    }

    public bool IsDisposed { get; private set; }

    public bool MoveToNextResultSet()
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException("ReaderWrapper");
        }
        if (_reader == null)
        {
            // Advancing result sets needs an open reader, so a query method must have run first.
            throw new InvalidOperationException("Query first");
        }
        var hasNextResult = _reader.NextResult();
        if (!hasNextResult)
        {
            // Reaching the last result set releases the connection, command and reader. Any
            // further call throws ObjectDisposedException.
            Dispose(true);
        }
        return hasNextResult;
    }

    /// <summary>
    /// This is an iterator, so nothing here runs until enumeration starts, not even the disposed
    /// check or opening the reader.
    /// </summary>
    public IEnumerable<T> QueryLazy<T>(MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore, CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default) where T : new()
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException("ReaderWrapper");
        }
        var logger = Sql.GetLogger(logging);
        _stopwatch.Restart();
        if (_reader == null)
        {
            _connection = _command.Connection.GetBatch();
            _reader = _connection.ExecuteReader(_command, cancellationToken, timeout, logging);
        }
        var typeMapping = TypeMappingLocator.Instance.GetFor<T>();
        var mapper = ColumnMapperFactory.Instance.Create(missingPropertiesAction, typeMapping.ColumnMappings);
        var numRows = 0;
        var persistenceManager = PersistenceManagerLocator.Instance.GetFor(typeof(T));

        // Visible column names in reader order. Initialize returns the properties they map to, and
        // that count sizes the value buffer.
        var availableColumnNames = Enumerable.Range(0, _reader.GetVisibleFieldCount()).Select<int, string>(index => _reader.GetName(index)).ToArray();
        var assignedPropertyNames = mapper.Initialize(availableColumnNames);
        // The same array is refilled for every row before Deserialize.
        var itemValues = new object[assignedPropertyNames.Length];
        var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor<T>(assignedPropertyNames);
        while (true)
        {
            T item;
            // C# forbids yield return inside a try block that has a catch, so only reading and
            // mapping are guarded; the yield follows the try.
            try
            {
                if (!_reader.Read())
                {
                    break;
                }
                ++numRows;
                mapper.MapValues(_reader, itemValues);
                item = serializationHandler.Deserialize<T>(itemValues);
                // Each item is reported to its persistence manager before the caller receives it.
                persistenceManager.OnLoaded(item.Yield());
            }
            catch (Exception e)
            {
                DbCommandHelpers.LogError(_command, e, _stopwatch, logger);
                throw;
            }
            yield return item;
        }
        // This runs only when enumeration reaches the end. A caller that stops early logs no
        // success and triggers no latency simulation.
        DbCommandHelpers.LogSuccess(_command, _stopwatch, logger, $"{numRows} Zeilen");
        LatencySimluatorLocator.Instance.Get().SimulateLatency();
    }

    public int QueryScalarInt(CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException("ReaderWrapper");
        }
        var logger = Sql.GetLogger(logging);
        try
        {
            if (_reader == null)
            {
                _connection = _command.Connection.GetBatch();
                _reader = _connection.ExecuteReader(_command, cancellationToken, timeout, logging);
            }
            if (!_reader.Read())
            {
                // An empty result throws here, and the catch below logs it as an error.
                throw new InvalidOperationException();
            }
            return _reader.GetInt32(0);
        }
        catch (Exception e)
        {
            DbCommandHelpers.LogError(_command, e, _stopwatch, logger);
            throw;
        }
        finally
        {
            // The finally block runs on every exit, including after the catch block rethrows.
            DbCommandHelpers.LogSuccess(_command, _stopwatch, logger, null);
            LatencySimluatorLocator.Instance.Get().SimulateLatency();
        }
    }

    public T QueryScalar<T>(CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException("ReaderWrapper");
        }
        var logger = Sql.GetLogger(logging);
        try
        {
            if (_reader == null)
            {
                _connection = _command.Connection.GetBatch();
                _reader = _connection.ExecuteReader(_command, cancellationToken, timeout, logging);
            }
            if (!_reader.Read())
            {
                // No row and a DBNull value both yield default(T): 0 for int, null for int?.
                return default(T);
            }
            object val = _reader[0];
            if (val == DBNull.Value)
            {
                return default(T);
            }
            // This is an unboxing cast, so the stored type must match exactly: a bigint column
            // read as int throws InvalidCastException.
            return (T)val;
        }
        catch (Exception e)
        {
            DbCommandHelpers.LogError(_command, e, _stopwatch, logger);
            throw;
        }
        finally
        {
            DbCommandHelpers.LogSuccess(_command, _stopwatch, logger, null);
            LatencySimluatorLocator.Instance.Get().SimulateLatency();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
