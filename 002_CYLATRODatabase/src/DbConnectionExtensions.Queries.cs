/*
 * Extension methods on IDbConnection that read rows into typed lists and write typed items back to
 * their mapped tables. Every synchronous Query overload ends in the command-based Query<T>. That
 * method resolves a type mapping, a column mapper and a result-set reader strategy, assigns the
 * command to the connection, and runs the read through DbConnectionHelpers. FindAll and
 * FindAllWhere build a select with DbFindAllCommandFactory and run it through Query inside a batch
 * from GetBatch. DbFindAllRelationHandler then fills relations on the same batch, using the same
 * where clause and parameters. Delete, Update, Create and CreateOrUpdate each open a batch and
 * pass the items to a relation handler or an entity command builder, and their async forms run the
 * same work on a task. SmartSync and SmartSyncNonRecursive ask a list change tracker for deleted
 * items first and write the remaining changes afterwards.
 */
using CYLATRO.Framework.Database.Commands.Factories;
using CYLATRO.Database.ChangeTracking;
using CYLATRO.Database.Commands.Factories;
using CYLATRO.Database.DbResults;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.Relations;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace CYLATRO.Database
{
    /// <summary>
    /// All members are static extension methods, and the class keeps no fields; the mapping,
    /// mapper, strategy and command-builder lookups go through the shared Instance properties of
    /// their locators and factories.
    /// </summary>
    public static class DbConnectionExtensionsType
    {
        /// <summary>
        /// Runs a query that has no parameters. The default DbQueryParameters passed on carries the
        /// zero value of each of its enums.
        /// </summary>
        public static IList<T> Query<T>(this IDbConnection connection,
            string query)
            where T : new()
        {
            // Named arguments pin this call to the object-parameters overload. That overload
            // builds and disposes the command itself.
            return Query<T>(connection, query, parameters: null, queryParameters: default, timeout: Sql.DefaultTimeout, loggingOptions: DbLoggingOptions.Default);
        }

        public static IList<T> Query<T>(this IDbConnection connection,
            string query,
            params IDbDataParameter[] parameters)
            where T : new()
        {
            // The command built from the query and the parameter array goes to the two-argument
            // command overload, which applies the default query parameters, timeout and logging.
            return Query<T>(connection, DbConnectionHelpers.BuildCommand(connection, query, parameters));
        }

        /// <remarks>
        /// Use it instead of <see cref="Query{T}(IDbConnection, string)"/> to have more control over the query execution
        /// </remarks>
        public static IList<T> Query<T>(this IDbConnection connection,
            string query,
            object parameters,
            MissingPropertiesAction missingPropertiesAction,
            MultipleResultSetsOption multipleResultSets)
            where T : new()
        {
            // Bundles the two options into a DbQueryParameters and keeps the default timeout and
            // logging.
            return Query<T>(connection, query, parameters, new DbQueryParameters { MissingPropertiesAction = missingPropertiesAction, MultipleResultSets = multipleResultSets }, timeout: Sql.DefaultTimeout, loggingOptions: DbLoggingOptions.Default);
        }

        public static IList<T> Query<T>(this IDbConnection connection,
            string query, MissingPropertiesAction missingPropertiesAction,
            MultipleResultSetsOption multipleResultSets,
            params IDbDataParameter[] parameters)
            where T : new()
        {
            // The cast passes the whole array as the single object argument that BuildCommand
            // receives, so the call goes to the object-parameters overload rather than back into a
            // params overload.
            return Query<T>(connection, query, (object)parameters, new DbQueryParameters { MissingPropertiesAction = missingPropertiesAction, MultipleResultSets = multipleResultSets }, timeout: Sql.DefaultTimeout, loggingOptions: DbLoggingOptions.Default);
        }

        public static IList<T> Query<T>(this IDbConnection connection,
            string query,
            object parameters,
            DbQueryParameters queryParameters = default,
            int timeout = Sql.DefaultTimeout,
            DbLoggingOptions loggingOptions = DbLoggingOptions.Default)
            where T : new()
        {
            // The using block disposes the command after the command overload returns. Because
            // that overload calls ToList, all rows are already read by then.
            using (var command = DbConnectionHelpers.BuildCommand(connection, query, parameters))
            {
                return Query<T>(connection, command, queryParameters, timeout, loggingOptions);
            }
        }

        public static IList<T> Query<T>(this IDbConnection connection,
            IDbCommand command,
            MissingPropertiesAction missingPropertiesAction,
            MultipleResultSetsOption multipleResultSets)
            where T : new()
        {
            var queryParameters = new DbQueryParameters()
            {
                MissingPropertiesAction = missingPropertiesAction,
                MultipleResultSets = multipleResultSets
            };
            // The argument is named logging here because the command overloads use that name,
            // while the string overload calls it loggingOptions.
            return Query<T>(connection, command, queryParameters, timeout: Sql.DefaultTimeout, logging: DbLoggingOptions.Default);
        }

        public static IList<T> Query<T>(this IDbConnection connection,
            IDbCommand command) where T : new()
        {
            return Query<T>(connection, command, default, Sql.DefaultTimeout, DbLoggingOptions.Default);
        }

        /// <summary>
        /// Buffered core of every synchronous Query. The type mapping of T and the caller's
        /// MissingPropertiesAction together give the column mapper, and the MultipleResultSets
        /// option picks the reader strategy.
        /// </summary>
        public static IList<T> Query<T>(this IDbConnection connection,
            IDbCommand command,
            DbQueryParameters queryParameters = default,
            int timeout = Sql.DefaultTimeout,
            DbLoggingOptions logging = DbLoggingOptions.Default)
            where T : new()
        {
            var typeAdapter = TypeMappingLocator.Instance.GetFor<T>();
            var columnMapper = ColumnMapperFactory.Instance.Create(queryParameters.MissingPropertiesAction, typeAdapter.ColumnMappings);
            var resultSetReaderStrategy = ResultSetReaderStrategyLocator.Instance.GetFor(queryParameters.MultipleResultSets);

            // AssignCommand always receives Sql.DefaultTimeout here. The caller's timeout
            // parameter travels only into the command-level Query call below.
            DbConnectionExtensions.AssignCommand(connection, command, Sql.DefaultTimeout);
            return DbConnectionHelpers.Execute(connection, () =>
            {
                // ToList inside the delegate consumes the whole sequence while Execute is still
                // running. Without it the rows would be read after Execute had returned. A default
                // CancellationToken is passed because the synchronous path takes no token.
                return DbCommandExtensionsType.Query<T>(command, columnMapper, resultSetReaderStrategy, default(CancellationToken), timeout, logging).ToList();
            });
        }

        /// <summary>
        /// Same mapper and strategy setup as Query, but the sequence from the command-level Query
        /// is not buffered with ToList. It is handed back as ExecuteEnumerable returns it, and the
        /// caller's cancellation token is passed down to the reader.
        /// </summary>
        public static IEnumerable<T> QueryUnbuffered<T>(this IDbConnection connection,
            IDbCommand command,
            DbQueryParameters queryParameters = default,
            CancellationToken cancellationToken = default,
            int timeout = Sql.DefaultTimeout,
            DbLoggingOptions logging = DbLoggingOptions.Default)
            where T : new()
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            var typeAdapter = TypeMappingLocator.Instance.GetFor<T>();
            var columnMapper = ColumnMapperFactory.Instance.Create(queryParameters.MissingPropertiesAction, typeAdapter.ColumnMappings);
            var resultSetReaderStrategy = ResultSetReaderStrategyLocator.Instance.GetFor(queryParameters.MultipleResultSets);

            DbConnectionExtensions.AssignCommand(connection, command, Sql.DefaultTimeout);

            // ExecuteEnumerable receives the command, not the connection, and calls the lambda
            // with it as cmd.
            return DbConnectionHelpers.ExecuteEnumerable(command, cmd => DbCommandExtensionsType.Query<T>(cmd, columnMapper, resultSetReaderStrategy, cancellationToken, timeout, logging));
        }

        public static Task<IList<T>> QueryAsync<T>(this IDbConnection connection,
            string query, object parameters = null,
            DbQueryParameters queryParameters = default) where T : new()
        {
            // Uses CancellationToken.None, so a query started through this overload can't be
            // cancelled.
            return QueryAsync<T>(connection, query, parameters, CancellationToken.None, queryParameters);
        }

        /// <summary>
        /// The method is async so the using block waits for the awaited query to finish before
        /// disposing the command. Returning the task directly would dispose the command while the
        /// query could still be running.
        /// </summary>
        public static async Task<IList<T>> QueryAsync<T>(this IDbConnection connection,
            string query, object parameters,
            CancellationToken cancellationToken,
            DbQueryParameters queryParameters = default)
            where T : new()
        {
            using (var command = DbConnectionHelpers.BuildCommand(connection, query, parameters))
            {
                return await QueryAsync<T>(connection, command, cancellationToken, queryParameters).ConfigureAwait(false);
            }
        }

        public static Task<IList<T>> QueryAsync<T>(this IDbConnection connection,
            IDbCommand command,
            DbQueryParameters queryParameters = default) where T : new()
        {
            return QueryAsync<T>(connection, command, CancellationToken.None, queryParameters);
        }

        /// <summary>
        /// Not declared async, so null arguments and mapping lookups throw straight from the call
        /// instead of from the returned task. The token goes to ExecuteAsync, while QueryAllAsync
        /// receives none.
        /// </summary>
        public static Task<IList<T>> QueryAsync<T>(this IDbConnection connection,
            IDbCommand command,
            CancellationToken cancellationToken,
            DbQueryParameters queryParameters = default)
            where T : new()
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            var typeAdapter = TypeMappingLocator.Instance.GetFor<T>();
            var columnMapper = ColumnMapperFactory.Instance.Create(queryParameters.MissingPropertiesAction, typeAdapter.ColumnMappings);
            var resultSetReaderStrategy = ResultSetReaderStrategyLocator.Instance.GetFor(queryParameters.MultipleResultSets);

            DbConnectionExtensions.AssignCommand(connection, command, Sql.DefaultTimeout);
            return DbConnectionHelpers.ExecuteAsync(connection, () =>
            {
                return DbCommandExtensionsType.QueryAllAsync<T>(command, columnMapper, resultSetReaderStrategy);
            }, cancellationToken);
        }

        /// <summary>
        /// Loads a list of objects with relations resolved from the database.
        /// </summary>
        public static IList<T> FindAll<T>(this IDbConnection connection, DbQueryParameters queryParameters)
            where T : new()
        {
            // A null where clause skips AppendWhere, so every row of T's table is selected, and
            // relations are filled for all of them.
            return FindAllWhere<T>(connection, null, null, queryParameters);
        }

        /// <summary>
        /// Shortcut method to <see cref="FindAllWhere{T}(IDbConnection,string,object,CYLATRO.Database.DbQueryParameters)"/>
        /// </summary>
        public static IList<T> FindAllWhere<T>(this IDbConnection connection,
            string wheresql,
            MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore,
            MultipleResultSetsOption multipleResultSets = MultipleResultSetsOption.Single,
            object parameters = null)
            where T : new()
        {
            // The object parameters and a new DbQueryParameters match only the object-parameters
            // FindAllWhere, which does the work.
            return FindAllWhere<T>(connection, wheresql, parameters, new DbQueryParameters { MissingPropertiesAction = missingPropertiesAction, MultipleResultSets = multipleResultSets });
        }

        /// <summary>
        /// Shortcut method to <see cref="FindAll{T}(IDbConnection,CYLATRO.Database.DbQueryParameters)"/>
        /// </summary>
        public static IList<T> FindAll<T>(this IDbConnection connection,
            MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore,
            MultipleResultSetsOption multipleResultSets = MultipleResultSetsOption.Single)
            where T : new()
        {
            var parameters = new DbQueryParameters { MissingPropertiesAction = missingPropertiesAction, MultipleResultSets = multipleResultSets };
            // Same path as the DbQueryParameters overload, with the two options packed into a
            // struct first.
            return FindAllWhere<T>(connection, null, null, parameters);
        }

        /// <summary>
        /// A new generator is created on each call, so where clauses never carry over between
        /// calls.
        /// </summary>
        public static IList<T> FindAllWhere<T>(this IDbConnection connection,
            string wheresql,
            object parameters,
            DbQueryParameters queryParameters = default)
            where T : new()
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            var generator = DbFindAllCommandFactory.Create<T>();

            // use batchcursor to get all queries in one command to reduce roundtrips
            if (!string.IsNullOrEmpty(wheresql))
            {
                // Parameters are parsed only when a where clause exists. The relation handler
                // below parses them again on its own.
                generator.AppendWhere(wheresql, parameters.ParseParameters());
            }

            IList<T> items;
            // The main query and the relation queries share this batch, and it is disposed only
            // after relations are filled.
            using (var db = connection.GetBatch())
            {
                using (var command = generator.ToCommand(db))
                {
                    // Resolves to the buffered command overload of Query, so items is a fully read
                    // list before the command is disposed.
                    items = Query<T>(db, command, queryParameters);
                }

                // fill relations
                var relationQueries = new DbFindAllRelationHandler();
                // The relation handler gets the same where clause and parameters as the main
                // select, so it can filter related rows the same way. The where clause is passed
                // even when it is null or empty.
                relationQueries.AppendWhere(wheresql, parameters.ParseParameters());
                // Query returns the List from ToList, which also implements the non-generic IList
                // this cast needs.
                relationQueries.FillRelations(db, (IList)items);
                return items;
            }
        }

        /// <summary>
        /// Loads a list of objects with relations resolved from the database.
        /// </summary>
        ///<remarks>
        ///Internally uses the builder, which can be filled by <see cref="DbFindAllCommandFactory"/>. This method is call compatible to <see cref="Query{T}(IDbConnection,string)"/>
        ///but also loads relations.
        ///</remarks>
        public static IList<T> FindAllWhere<T>(this IDbConnection connection, string wheresql)
            where T : new()
        {
            // The cast to object pins the call to the object-parameters overload with no
            // parameters at all.
            return FindAllWhere<T>(connection, wheresql, (object)null);
        }

        /// <summary>
        /// Loads a list of objects with relations resolved from the database.
        /// </summary>
        ///<remarks>
        ///Internally uses the builder, which can be filled by <see cref="DbFindAllCommandFactory"/>. This method is call compatible to <see cref="Query{T}(IDbConnection,string,MissingPropertiesAction,CYLATRO.Database.ResultSetReaders.MultipleResultSetsOption,IDbDataParameter[])"/>
        ///but also loads relations.
        ///</remarks>
        public static IList<T> FindAllWhere<T>(this IDbConnection connection,
            string wheresql,
            MissingPropertiesAction missingPropertiesAction = MissingPropertiesAction.Ignore,
            MultipleResultSetsOption multipleResultSets = MultipleResultSetsOption.Single,
            params IDbDataParameter[] parameters)
            where T : new()
        {
            // As in Query, the cast sends the array through as the single object argument for
            // ParseParameters.
            return FindAllWhere<T>(connection, wheresql, (object)parameters, new DbQueryParameters { MissingPropertiesAction = missingPropertiesAction, MultipleResultSets = multipleResultSets });
        }

        /// <summary>
        /// Maps by the runtime Type of the target rather than by a generic parameter, and returns
        /// the int that DbCommandExtensionsType.Fill produces, run inside
        /// DbConnectionHelpers.Execute.
        /// </summary>
        internal static int Fill(this IDbConnection connection,
            IDbResult target,
            IDbCommand command,
            MissingPropertiesAction missingPropertiesAction,
            IResultSetReaderStrategy resultSetReaderStrategy)
        {
            var type = target.Type;
            var typeAdaper = TypeMappingLocator.Instance.GetFor(type);
            var columnMapper = ColumnMapperFactory.Instance.Create(missingPropertiesAction, typeAdaper.ColumnMappings);

            return DbConnectionHelpers.Execute(connection, () =>
            {
                return DbCommandExtensionsType.Fill(command, target, columnMapper, resultSetReaderStrategy);
            });
        }

        public static Task<IList<T>> FindAllAsync<T>(this IDbConnection connection,
            DbQueryParameters queryParameters = default,
            CancellationToken cancellationToken = default(CancellationToken)) where T : new()
        {
            // A null where clause and null parameters select the whole table, the same as the
            // synchronous FindAll.
            return FindAllWhereAsync<T>(connection, null, null, cancellationToken, queryParameters);
        }

        public static async Task<IList<T>> FindAllWhereAsync<T>(this IDbConnection connection, string wheresql,
            object parameters,
            CancellationToken cancellationToken,
            DbQueryParameters queryParameters = default)
            where T : new()
        {
            IList<T> items;

            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            var generator = DbFindAllCommandFactory.Create<T>();

            // use batchcursor to get all queries in one command to reduce roundtrips
            if (!string.IsNullOrEmpty(wheresql))
            {
                generator.AppendWhere(wheresql, parameters.ParseParameters());
            }

            using (var db = connection.GetBatch())
            {
                using (var command = generator.ToCommand(db))
                {
                    // This call resolves to the command overload that uses CancellationToken.None.
                    // The caller's token reaches only the relation-filling task below.
                    items = await QueryAsync<T>(db, command, queryParameters).ConfigureAwait(false);
                }

                // Relation filling runs on a task started with the caller's token and is awaited
                // inside the using block. The batch therefore stays open until relations are
                // loaded. Cancelling before the task starts makes the await throw instead of
                // returning items.
                return await Task.Factory.StartNew(() =>
                {
                    // fill relations
                    var relationQueries = new DbFindAllRelationHandler();
                    relationQueries.AppendWhere(wheresql, parameters.ParseParameters());
                    relationQueries.FillRelations(db, (IList)items);
                    return items;
                }, cancellationToken);
            }
        }

        /// <summary>
        /// Shortcut method to <see cref="FindAllWhereAsync{T}(IDbConnection,string,object,CancellationToken,CYLATRO.Database.DbQueryParameters)"/>
        /// with the parameters of the where clause (none for a clause without any).
        /// </summary>
        public static Task<IList<T>> FindAllWhereAsync<T>(this IDbConnection connection, string wheresql, params IDbDataParameter[] parameters)
            where T : new()
        {
            // The array fills the object parameters slot, and CancellationToken.None is used.
            return FindAllWhereAsync<T>(connection, wheresql, parameters, CancellationToken.None);
        }

        /// <summary>
        /// Deletes mulitple items directly to the bound database table.
        /// </summary>
        /// <remarks>
        /// This method handles foreign relations too.
        /// </remarks>
        public static int Delete<T>(this IDbConnection connection,
            IEnumerable<T> items)
        {
            using (var db = connection.GetBatch())
            {
                // The delete handler also deletes dependent relations, unlike Update and Create,
                // which ignore relations. The count is that of the deleted rows of T's table.
                var relationHandler = new DbDeleteRelationHandler(db);
                // The result is whatever count DbDeleteRelationHandler.Delete returns, and the
                // batch is disposed right after.
                return relationHandler.Delete(items);
            }
        }

        public static Task DeleteAsync<T>(this IDbConnection connection,
            IEnumerable<T> items,
            CancellationToken cancellationToken)
        {
            // The whole delete, including opening the batch, runs on the task. The token can only
            // stop the task before it starts, and the deleted count is dropped.
            return Task.Factory.StartNew(() =>
            {
                using (var db = connection.GetBatch())
                {
                    var relationHandler = new DbDeleteRelationHandler(db);
                    relationHandler.Delete(items);
                }
            }, cancellationToken);
        }

        public static Task DeleteAsync<T>(this IDbConnection connection,
            IEnumerable<T> items)
        {
            // Forwards with CancellationToken.None.
            return DeleteAsync<T>(connection, items, CancellationToken.None);
        }

        /// <summary>
        /// Updates the underlying database table with the values of the objects.
        /// </summary>
        ///<remarks>
        ///This method does not handle any relation.
        ///</remarks>
        public static void Update<T>(this IDbConnection connection,
            IEnumerable<T> items,
            int timeout = Sql.DefaultTimeout,
            DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            using (var db = connection.GetBatch())
            {
                // The builder is looked up per entity type T. GetUpdateCommand turns the items
                // into one command that is executed on the batch with the caller's timeout and
                // logging.
                var batchCommandBuilder = DbCommandFactoryLocator.Instance.GetQueryForEntity<T>();
                batchCommandBuilder.GetUpdateCommand(items).Execute(db, timeout, logging);
            }
        }

        public static async Task UpdateAsync<T>(this IDbConnection connection,
            IEnumerable<T> items,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            using (var db = connection.GetBatch())
            {
                // The builder is resolved on the calling thread. Only building and executing the
                // update command run inside Task.Run.
                var batchCommandBuilder = DbCommandFactoryLocator.Instance.GetQueryForEntity<T>();
                await Task.Run(() =>
                {
                    // The async form always uses the default timeout and logging.
                    batchCommandBuilder.GetUpdateCommand(items).Execute(db, Sql.DefaultTimeout, DbLoggingOptions.Default);
                }, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates new items in the database
        /// </summary>
        public static void Create<T>(this IDbConnection connection,
            IEnumerable<T> items,
            int timeout = Sql.DefaultTimeout,
            DbLoggingOptions logging = DbLoggingOptions.Default)
        {
            // Same flow as Update, but through GetCreateCommand.
            using (var db = connection.GetBatch())
            {
                var batchCommandBuilder = DbCommandFactoryLocator.Instance.GetQueryForEntity<T>();
                batchCommandBuilder.GetCreateCommand(items).Execute(db, timeout, logging);
            }
        }

        public static async Task CreateAsync<T>(this IDbConnection connection,
            IEnumerable<T> items)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            using (var db = connection.GetBatch())
            {
                var batchCommandBuilder = DbCommandFactoryLocator.Instance.GetQueryForEntity<T>();

                // Started with no token, so this overload can't be cancelled. The await keeps the
                // batch open until the insert has run.
                await Task.Factory.StartNew(() =>
                    {
                        batchCommandBuilder.GetCreateCommand(items).Execute(db, Sql.DefaultTimeout, DbLoggingOptions.Default);
                    }
                );
            }
        }

        public static async Task CreateAsync<T>(this IDbConnection connection,
            IEnumerable<T> items,
            CancellationToken cancellationToken)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            using (var db = connection.GetBatch())
            {
                var batchCommandBuilder = DbCommandFactoryLocator.Instance.GetQueryForEntity<T>();
                // The token is passed to Task.Run, which can cancel only before the delegate
                // starts.
                await Task.Run(() =>
                {
                    batchCommandBuilder.GetCreateCommand(items).Execute(db, Sql.DefaultTimeout, DbLoggingOptions.Default);
                }, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the specified items if the constraint key does not exist in the database already,
        /// and updates existing items otherwise.
        /// </summary>
        public static void CreateOrUpdate<T>(this IDbConnection connection,
            IEnumerable<T> items,
            IConstraint constraint = null)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            using (var db = connection.GetBatch())
            {
                var batchCommandBuilder = DbCommandFactoryLocator.Instance.GetQueryForEntity<T>();
                // With no constraint, null column names are passed, and GetCreateOrUpdateCommand
                // decides how existing rows are matched.
                batchCommandBuilder.GetCreateOrUpdateCommand(items, constraint?.ColumnNames).Execute(db, Sql.DefaultTimeout, DbLoggingOptions.Default);
            }
        }

        public static async Task CreateOrUpdateAsync<T>(this IDbConnection connection,
            IEnumerable<T> items,
            IConstraint constraint = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            using (var db = connection.GetBatch())
            {
                var batchCommandBuilder = DbCommandFactoryLocator.Instance.GetQueryForEntity<T>();
                // Same as CreateOrUpdate with the default timeout and logging, run on the thread
                // pool and awaited inside the batch.
                await Task.Run(() =>
                {
                    batchCommandBuilder.GetCreateOrUpdateCommand(items, constraint?.ColumnNames).Execute(db, Sql.DefaultTimeout, DbLoggingOptions.Default);
                }, cancellationToken).ConfigureAwait(false);
            }
        }

        private static IList<T> AsList<T>(IEnumerable<T> items)
        {
            // An IList is returned as it is. Any other sequence is copied once, so later Any calls
            // and handlers don't enumerate a lazy source again. A null source makes ToList throw
            // ArgumentNullException.
            return items as IList<T> ?? items.ToList();
        }

        /// <summary>
        /// Synchronizes the list againt the database and takes care of changes applied to the underlying value objects.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <remarks>
        /// This method does not take changes of the relations into account.
        /// </remarks>
        internal static void SmartSyncNonRecursive<T>(this IDbConnection connection, IEnumerable<T> items)
        {
            // The tracker is built from items as given. Each Delete, Update, Create or
            // CreateOrUpdate call below takes connection and opens its own batch.
            using (var db = connection.GetBatch())
            {
                var changetracker = ListChangeTrackerLocator.Instance.GetFor<T>(items);
                var relationHandler = new DbUpdateRelationHandler(db);

                // We need to delete first. Otherwise the SqlServer may confuse if the new
                // items unique constraint will be temporary unique for a deleted item
                var deletedItems = AsList(changetracker.GetDeletedItems());
                // Each group runs only when it has items, in the order deleted, modified, added,
                // unknown. For example, with 2 deleted and 1 added item, Delete runs with two
                // items, Create with one, and Update and CreateOrUpdate are skipped.
                if (deletedItems.Any())
                {
                    Delete(connection, deletedItems);
                }

                var modifiedItems = AsList(changetracker.GetModifiedItems());
                if (modifiedItems.Any())
                {
                    Update(connection, modifiedItems);
                }

                var addedItems = AsList(changetracker.GetAddedItems());
                if (addedItems.Any())
                {
                    Create(connection, addedItems);
                }

                var unknownItems = AsList(changetracker.GetUnknownItems());
                if (unknownItems.Any())
                {
                    // Items the tracker can't classify go through CreateOrUpdate with no
                    // constraint.
                    CreateOrUpdate(connection, unknownItems);
                }
            }
        }

        public static void SmartSync<T>(this IDbConnection connection,
            IEnumerable<T> items)
        {
            using (var db = connection.GetBatch())
            {
                // Copied once so that the change tracker and the update handler work on the same
                // list instance.
                var sourceItems = AsList(items);
                var changetracker = ListChangeTrackerLocator.Instance.GetFor<T>(sourceItems);

                var relationHandler = new DbUpdateRelationHandler(db);

                /*
                 * We need to delete first. Otherwise the SqlServer may confuse if the new
                 * items unique constraint will be temporary unique for a deleted item
                 */
                var deleted = AsList(changetracker.GetDeletedItems());
                if (deleted.Any())
                {
                    // Deleted items go through the relation-aware Delete on the connection, before
                    // the handler sees anything.
                    Delete(connection, deleted);
                }

                // Let the handler handle the modfications
                relationHandler.Update(sourceItems);
            }
        }

        public static Task<IList<T>> QueryPagedAsync<T>(this IDbConnection connection,
            int limit,
            int offset) where T : new()
        {
            var typeMapping = TypeMappingLocator.Instance.GetFor<T>();
            // The query needs a table name from the mapping, so without one an
            // InvalidOperationException is thrown before any SQL is built.
            if (string.IsNullOrWhiteSpace(typeMapping.QualifiedTableName))
            {
                throw new InvalidOperationException($"Es kann keine Tabelle für die FROM-Anweisung gefunden werden. Entweder explizit durch Aufruf von `From` setzen oder den Typen `{typeof(T).FullName}` mit dem `TableAttribute` versehen.");
            }

            // Key column names are joined with commas. For keys Id and Version this gives
            // "Id,Version", because OFFSET and FETCH in SQL Server require an ORDER BY.
            var ordering = string.Join(",", typeMapping.KeyColumns.Select(k => k.Column.ColumnName).ToArray());

            var query = $"SELECT * FROM {typeMapping.QualifiedTableName} ORDER BY {ordering} OFFSET @offset ROWS FETCH NEXT @limit ROWS ONLY";

            // The parameter names match the placeholders in the query. With limit 20 and offset
            // 40, rows 41 to 60 in key order come back. The array travels as the object parameters
            // of QueryAsync with default query parameters.
            return QueryAsync<T>(connection, query, new object[]
                {
                    new SqlParameter("@limit", SqlDbType.Int) {Value = limit},
                    new SqlParameter("@offset", SqlDbType.Int) {Value = offset},
                }
            );
        }

        public static int Count<T>(this IDbConnection connection)
        {
            var typeMapping = TypeMappingLocator.Instance.GetFor<T>();
            // Needs the same mapped table name check as QueryPagedAsync.
            if (string.IsNullOrWhiteSpace(typeMapping.QualifiedTableName))
            {
                throw new InvalidOperationException($"Es kann keine Tabelle für die FROM-Anweisung gefunden werden. Entweder explizit durch Aufruf von `From` setzen oder den Typen `{typeof(T).FullName}` mit dem `TableAttribute` versehen.");
            }

            var query = $"SELECT COUNT(*) FROM {typeMapping.QualifiedTableName}";

            // No filter is applied, so every row of the mapped table is counted.
            return connection.ExecuteScalar<int>(query);
        }
    }

    /// <summary>
    /// Being a struct, it is never null. The default used by the overloads carries the zero value
    /// of both enums, and each call receives its own copy.
    /// </summary>
    public struct DbQueryParameters
    {
        public MissingPropertiesAction MissingPropertiesAction { get; set; }

        public MultipleResultSetsOption MultipleResultSets { get; set; }
    }
}
