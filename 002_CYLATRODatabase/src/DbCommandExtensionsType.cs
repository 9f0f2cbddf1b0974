/*
 * Runs a command that returns rows and turns each row either into a new object of type T or into
 * an item supplied by an IDbResult target. Each entry point checks its arguments, gets a logger
 * and a running stopwatch from InitializeLogging, looks up the persistence manager for the item
 * type, executes the reader, and then hands reader and command to a read loop. Each read loop
 * reads the column names, lets the mapper set up its mapping, gets a deserialization handler, and
 * then repeats for each row: advance through the result-set strategy, map the values into a shared
 * buffer, build or fill the item, and notify the persistence manager. When a step fails, the loop
 * logs the error, disposes the reader (and usually the command) and rethrows. On success it logs
 * the duration and row count, runs the latency simulator and disposes both.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using CYLATRO.Database.DbResults;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Latency;
using CYLATRO.Domain.Base.Persistence;
using CYLATRO.Shared.Extensions;
using cylatroTools.Serialization.Data;
using log4net;
using System.Diagnostics;
using System.Data;
using System.Data.Common;

namespace CYLATRO.Database
{
    /// <summary>
    /// The read loops take over the command they are given and dispose it when they finish or fail,
    /// so callers should not reuse a command after passing it in.
    /// </summary>
    internal static class DbCommandExtensionsType
    {
        /// <summary>
        /// Query is not an iterator itself, so the argument checks, the logger setup and
        /// ExecuteReader all run at call time. A null argument therefore throws at once, not on
        /// first enumeration. Only the row reading in ReadItems is deferred.
        /// </summary>
        internal static IEnumerable<T> Query<T>(this IDbCommand command,
                                                IColumnMapper mapper,
                                                IResultSetReaderStrategy multipleResultSets,
                                                CancellationToken cancellationToken = default,
                                                int timeout = Sql.DefaultTimeout,
                                                DbLoggingOptions logging = DbLoggingOptions.Default) where T : new()
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }
            if (mapper == null)
            {
                throw new ArgumentNullException(nameof(mapper));
            }
            if (multipleResultSets == null)
            {
                throw new ArgumentNullException(nameof(multipleResultSets));
            }

            //  Logger & Sicherung der Objektperformance in Debug-Fenster schreiben
            InitializeLogging(logging, out ILog logger, out Stopwatch watch);

            // The manager is chosen by the static type T and is told about each item after it has
            // been built.
            var persistenceManager = PersistenceManagerLocator.Instance.GetFor(typeof(T));

            // The reader is opened here, but rows are read lazily. Nothing past this call runs
            // until the caller enumerates the result. The reader and command are disposed at the
            // end of the loop, when a step fails or when the caller stops enumerating.
            return ReadItems<T>(command.ExecuteReader(cancellationToken, timeout, logging),
                                mapper,
                                multipleResultSets,
                                watch,
                                command,
                                persistenceManager,
                                cancellationToken,
                                logger);
        }

        /// <summary>
        /// Reads every row into a list before returning, so the reader is never left open for the
        /// caller. The using block disposes the command when reading fails, because
        /// ReadAllItemsAsync disposes only the reader on failure.
        /// </summary>
        internal static async Task<IList<T>> QueryAllAsync<T>(this IDbCommand command,
                                                              IColumnMapper mapper,
                                                              IResultSetReaderStrategy multipleResultSets,
                                                              CancellationToken cancellationToken = default,
                                                              int timeout = Sql.DefaultTimeout,
                                                              DbLoggingOptions logging = DbLoggingOptions.Default) where T : new()
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }
            if (mapper == null)
            {
                throw new ArgumentNullException(nameof(mapper));
            }
            if (multipleResultSets == null)
            {
                throw new ArgumentNullException(nameof(multipleResultSets));
            }

            //  Logger & Sicherung der Objektperformance in Debug-Fenster schreiben
            InitializeLogging(logging, out ILog logger, out Stopwatch watch);

            var persistenceManager = PersistenceManagerLocator.Instance.GetFor(typeof(T));

            using (command)
            {
                try
                {
                    // ReadAllItemsAsync casts the reader to DbDataReader for its async reads, so
                    // this path relies on ExecuteReaderAsync returning one. Any other reader fails
                    // with an InvalidCastException, which the general catch logs.
                    return await ReadAllItemsAsync<T>(await command.ExecuteReaderAsync(cancellationToken, timeout, logging).ConfigureAwait(false),
                                                      mapper,
                                                      multipleResultSets,
                                                      watch,
                                                      command,
                                                      persistenceManager,
                                                      logger).ConfigureAwait(false);
                }
                catch (Exception err) when (err is TaskCanceledException or OperationCanceledException)
                {
                    command.LogCancellationAsync(watch, logger);

                    throw;
                }
                catch (Exception error)
                {
                    command.LogErrorAsync(error, watch, logger);

                    throw;
                }
            }
        }

        /// <summary>
        /// This is an iterator, so nothing here runs until the first MoveNext. The using
        /// declarations dispose the reader and the command when the iterator is disposed, which
        /// also covers a caller that leaves a foreach early.
        /// </summary>
        private static IEnumerable<T> ReadItems<T>(IDataReader reader, IColumnMapper mapper,
                                                   IResultSetReaderStrategy multipleResultSets,
                                                   Stopwatch watch, IDbCommand command,
                                                   IPersistenceManager persistenceManager,
                                                   CancellationToken cancellationToken, ILog logger) where T : new()
        {
            using var readerScope = reader;
            using var commandScope = command;
            var numRows = 0;

            // Only the visible fields are read, in ordinal order. The mapper sees these names and
            // decides how many values each row yields.
            var columns = Enumerable.Range(0, reader.GetVisibleFieldCount()).Select(reader.GetName).ToArray();
            var mappedColumns = mapper.Initialize(columns);
            // The same buffer is filled again for every row, so each row overwrites the values of
            // the previous one.
            var itemValues = new object[mappedColumns.Length];

            //  prepare serialization fo the returned entity type
            var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor<T>(mappedColumns);

            // If the token fires while rows are being read, the registration cancels the running
            // command. Disposing it with the iterator stops later cancellations from reaching a
            // command that has already been disposed.
            using var trs = cancellationToken.Register(() =>
                              {
                                  command.Cancel();
                              });

            bool hasResult;
            try
            {
                // The strategy decides whether another row is available, which may mean moving to
                // the next result set. If it returns false here, the loop is skipped and 0 rows
                // are logged.
                hasResult = multipleResultSets.ReadResult(reader);
            }
            catch (Exception error)
            {
                command.LogError(error, watch, logger);

                reader?.Dispose();
                command?.Dispose();
                throw;
            }

            while (hasResult)
            {
                T item;
                try
                {
                    // The count goes up before mapping, so a row that fails to map or deserialize
                    // still counts toward numRows.
                    numRows++;
                    mapper.MapValues(reader, itemValues);

                    item = serializationHandler.Deserialize<T>(itemValues);

                    // Yield wraps the single item as a sequence because OnLoaded takes a
                    // collection.
                    persistenceManager.OnLoaded(item.Yield());
                }
                catch (Exception error)
                {
                    command.LogError(error, watch, logger);

                    reader?.Dispose();
                    command?.Dispose();
                    throw;
                }

                // The yield stands outside the try blocks because C# does not allow yield return
                // inside a try block that has a catch clause. This is why the row handling and the
                // advance are split into two separate try blocks.
                yield return item;

                try
                {
                    hasResult = multipleResultSets.ReadResult(reader);
                }
                catch (Exception error)
                {
                    command.LogError(error, watch, logger);

                    reader?.Dispose();
                    command?.Dispose();
                    throw;
                }
            }

            // Zähler aufsummieren & Ausgabe in Debug-Fenster
            watch.Stop();

            // This runs only when the caller enumerates to the end. If the caller stops early, the
            // duration log and the latency simulation are skipped, and only the using declarations
            // dispose the reader and command.
            Sql.Logger.DebugFormat("Dauer: {0} ms, {1} Zeilen", watch.ElapsedMilliseconds, numRows);
            LatencySimluatorLocator.Instance.Get().SimulateLatency();

            reader?.Dispose();
            command?.Dispose();
        }

        /// <summary>
        /// Works like ReadItems but collects the rows in a list and awaits each advance. On failure
        /// it disposes only the reader and leaves the command to the using block in QueryAllAsync.
        /// It has no token registration; cancellation reaches it as an exception thrown by the
        /// strategy.
        /// </summary>
        private static async Task<IList<T>> ReadAllItemsAsync<T>(IDataReader reader,
                                                                 IColumnMapper mapper,
                                                                 IResultSetReaderStrategy multipleResultSets,
                                                                 Stopwatch watch,
                                                                 IDbCommand command,
                                                                 IPersistenceManager persistenceManager,
                                                                 ILog logger) where T : new()
        {
            var result = new List<T>();
            var numRows = 0;

            var columns = Enumerable.Range(0, reader.GetVisibleFieldCount()).Select(reader.GetName).ToArray();
            var mappedColumns = mapper.Initialize(columns);
            var itemValues = new object[mappedColumns.Length];

            //  prepare serialization fo the returned entity type
            var serializationHandler = DataSerializationHandlerLocator.Instance.GetFor<T>(mappedColumns);

            bool hasResult;
            try
            {
                // The async read on the strategy takes a DbDataReader, hence the cast.
                hasResult = await multipleResultSets.ReadResultAsync((DbDataReader)reader).ConfigureAwait(false);
            }
            catch (Exception err) when (err is TaskCanceledException or OperationCanceledException)
            {
                command.LogCancellationAsync(watch, logger);

                reader?.Dispose();

                throw;
            }
            catch (Exception error)
            {
                command.LogErrorAsync(error, watch, logger);

                reader?.Dispose();

                throw;
            }

            while (hasResult)
            {
                T item;
                try
                {
                    numRows++;
                    mapper.MapValues(reader, itemValues);

                    item = serializationHandler.Deserialize<T>(itemValues);
                    persistenceManager.OnLoaded(item.Yield());
                }
                catch (Exception err) when (err is TaskCanceledException or OperationCanceledException)
                {
                    command.LogCancellationAsync(watch, logger);

                    reader?.Dispose();

                    throw;
                }
                catch (Exception error)
                {
                    command.LogErrorAsync(error, watch, logger);

                    reader?.Dispose();

                    throw;
                }

                result.Add(item);

                try
                {
                    hasResult = await multipleResultSets.ReadResultAsync((DbDataReader)reader).ConfigureAwait(false);
                }
                catch (Exception err) when (err is TaskCanceledException or OperationCanceledException)
                {
                    command.LogCancellationAsync(watch, logger);

                    reader?.Dispose();

                    throw;
                }
                catch (Exception error)
                {
                    command.LogErrorAsync(error, watch, logger);

                    reader?.Dispose();

                    throw;
                }
            }

            // Zähler aufsummieren & Ausgabe in Debug-Fenster
            watch.Stop();

            Sql.Logger.DebugFormat("Dauer: {0} ms, {1} Zeilen", watch.ElapsedMilliseconds, numRows);
            LatencySimluatorLocator.Instance.Get().SimulateLatency();

            reader?.Dispose();
            command?.Dispose();

            return result;
        }

        /// <summary>
        /// Fills the target synchronously and returns how many rows were processed. The using
        /// disposes the reader again after FillItems has already disposed it, which also covers a
        /// failure inside FillItems.
        /// </summary>
        internal static int Fill(this IDbCommand command, IDbResult target, IColumnMapper mapper, IResultSetReaderStrategy multipleResultSets, CancellationToken cancellationToken = default,
                                 int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }
            if (mapper == null)
            {
                throw new ArgumentNullException(nameof(mapper));
            }
            if (multipleResultSets == null)
            {
                throw new ArgumentNullException(nameof(multipleResultSets));
            }

            //  Logger & Sicherung der Objektperformance
            InitializeLogging(logging, out ILog logger, out Stopwatch watch);

            // The item type comes from target.Type at runtime instead of a generic parameter. It
            // selects both the persistence manager here and the serialization handler in
            // FillItems.
            var persistenceManager = PersistenceManagerLocator.Instance.GetFor(target.Type);

            using (var dataReader = command.ExecuteReader(cancellationToken, timeout, logging))
            {
                return FillItems(command, target, mapper, multipleResultSets, dataReader, watch, persistenceManager, logger);
            }
        }

        /// <summary>
        /// Only the execution of the reader is asynchronous. FillItems is passed to WrapTask as the
        /// continuation for the reader, with the error and cancellation logging passed as the other
        /// two handlers. There is no using around the reader here; FillItems disposes it itself.
        /// </summary>
        internal static Task<int> FillAsync(this IDbCommand command, IDbResult target, IColumnMapper mapper, IResultSetReaderStrategy multipleResultSets,
                                            CancellationToken cancellationToken = default, int timeout = Sql.DefaultTimeout, DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }
            if (mapper == null)
            {
                throw new ArgumentNullException(nameof(mapper));
            }
            if (multipleResultSets == null)
            {
                throw new ArgumentNullException(nameof(multipleResultSets));
            }

            //  Logger & Sicherung der Objektperformance
            InitializeLogging(logging, out ILog logger, out Stopwatch watch);

            var persistenceManager = PersistenceManagerLocator.Instance.GetFor(target.Type);

            return command.ExecuteReaderAsync(cancellationToken, timeout, logging).WrapTask(dataReader =>
                   {
                       return FillItems(command, target, mapper, multipleResultSets, dataReader, watch, persistenceManager, logger);
                   },
                   error => command.LogErrorAsync(error, watch, logger),
                   () => command.LogCancellationAsync(watch, logger));
        }

        /// <summary>
        /// The target supplies every item through Add, and the loop stops as soon as either the
        /// strategy or the target returns false. Example: if the target accepts 2 items and the
        /// query returns 5 rows, the third row is advanced to, then Add refuses, and the method
        /// returns 2.
        /// </summary>
        private static int FillItems(IDbCommand command, IDbResult target, IColumnMapper mapper, IResultSetReaderStrategy multipleResultSets, IDataReader reader, Stopwatch watch,
                                     IPersistenceManager persistenceManager, ILog logger)
        {
            var   numRows           = 0;
            var   columns           = Enumerable.Range(0, reader.GetVisibleFieldCount()).Select(reader.GetName).ToArray();
            var   mappedColumns     = mapper.Initialize(columns);
            var   itemValues        = new object[mappedColumns.Length];
            var   serializationHandler    = DataSerializationHandlerLocator.Instance.GetFor(target.Type, mappedColumns);

            bool result;
            try
            {
                result = multipleResultSets.ReadResult(reader);
            }
            catch (Exception error)
            {
                command.LogError(error, watch, logger);

                reader.Dispose();
                command.Dispose();
                throw;
            }

            // ReadResult is evaluated before Add, so when the target refuses, the row that was
            // just read is dropped without being mapped.
            while (result && target.Add(out var item))
            {
                try
                {
                    numRows++;
                    mapper.MapValues(reader, itemValues);

                    // The item exists before its values are set, so the persistence manager is
                    // notified twice: before deserialization with OnLoading and after it with
                    // OnLoaded. Query only calls OnLoaded, because there the deserializer creates
                    // the item.
                    persistenceManager.OnLoading(item.Yield());
                    serializationHandler.Deserialize(item, itemValues);
                    persistenceManager.OnLoaded(item.Yield());
                }
                catch (Exception error)
                {
                    command.LogError(error, watch, logger);

                    reader.Dispose();
                    command.Dispose();
                    throw;
                }

                try
                {
                    result = multipleResultSets.ReadResult(reader);
                }
                catch (Exception error)
                {
                    command.LogError(error, watch, logger);

                    reader.Dispose();
                    command.Dispose();
                    throw;
                }
            }

            // Unlike the Query paths, success here is written through LogSuccess with the row
            // count and not straight to Sql.Logger.
            command.LogSuccess(watch, logger, $"{numRows} Zeilen");
            LatencySimluatorLocator.Instance.Get().SimulateLatency();

            reader?.Dispose();
            command?.Dispose();

            return numRows;
        }


        /// <summary>
        /// The stopwatch starts here, so the measured duration includes the persistence-manager
        /// lookup and the execution of the reader, not only the reading of rows.
        /// </summary>
        private static void InitializeLogging(DbLoggingOptions logging, out ILog logger, out Stopwatch watch)
        {
            logger = Sql.GetLogger(logging);

            //  Sicherung der Performance der Objektinitialisierung
            watch = new Stopwatch();
            watch.Restart();
        }
    }
}
