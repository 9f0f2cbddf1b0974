/*
 * Offers typed entity operations on top of RepositoryBase, built from either a connection factory
 * or a single connection. Each public method hands RepositoryBase.Execute a callback that asks the
 * command factory for a command and runs it on the connection the callback receives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYLATRO.Database.Commands.Factories;
using CYLATRO.Shared;
using JetBrains.Annotations;

namespace CYLATRO.Database.Repositories
{
    [PublicAPI]
    public class EntityRepostiory<TEntity> : RepositoryBase
        where TEntity : new()
    {
        #region fields

        /// <summary>
        /// Built once per repository from the type given to the constructor, then reused by every
        /// call.
        /// </summary>
        private readonly EntityDbCommandFactory<TEntity> _commandFactory;

        #endregion

        #region constructors

        /// <summary>
        /// Uses TEntity itself as the type given to the command factory.
        /// </summary>
        public EntityRepostiory(DbConnectionFactory factory) : this(factory, typeof(TEntity))
        {
        }

        public EntityRepostiory(DbConnectionFactory factory, Type derviedType) : base(factory)
        {
            _commandFactory = new EntityDbCommandFactory<TEntity>(derviedType);
        }

        public EntityRepostiory(IDbConnection connection) : this(connection, typeof(TEntity))
        {
        }

        public EntityRepostiory(IDbConnection connection, Type derviedType) : base(connection)
        {
            _commandFactory = new EntityDbCommandFactory<TEntity>(derviedType);
        }

        #endregion

        #region public methods

        public bool Exists(TEntity entity)
        {
            // The command is created inside the callback, so a new one is built on each call.
            return Execute(connection => _commandFactory.GetExistsCommand(entity).Execute(connection, null));
        }
        
        public int Delete(IEnumerable<TEntity> entities)
        {
            return Execute(connection => _commandFactory.GetDeleteCommand(entities).Execute(connection, null));
        }

        public int Update(IEnumerable<TEntity> entities)
        {
            return Execute(connection => _commandFactory.GetUpdateCommand(entities).Execute(connection, null));
        }

        #endregion
    }
}
