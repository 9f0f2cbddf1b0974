/*
 * Wraps an IDbConnection and tracks at most one transaction started through it. That transaction
 * is attached to the commands it creates until DbTransactionIsAliveDecorator reports it is no
 * longer alive. Only connections that are not already decorated and that implement ICloneable are
 * accepted. Dispose applies the chosen DbConnectionDisposalBehavior, and Open, Close and Dispose
 * all forget the tracked transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CYLATRO.Database
{
    public class DbConnectionWithTransactionDecorator : IDbConnection, ICloneable, IDbHasTransaction
    {
        protected readonly IDbConnection Connection;

        DbTransactionIsAliveDecorator _transaction;
        readonly DbConnectionDisposalBehavior _disposalBehaviour;

        public DbConnectionWithTransactionDecorator(IDbConnection connection, DbConnectionDisposalBehavior disposalBehaviour = DbConnectionDisposalBehavior.Dispose)
        {
            Connection = connection;
            _disposalBehaviour = disposalBehaviour;

            if (connection is DbConnectionWithTransactionDecorator)
            {
                throw new InvalidOperationException("Nesting of DbConnectionDecorator not supported");
            }

            if (!(connection is ICloneable))
            {
                throw new InvalidOperationException("DbConnectionDecorator requires cloneable object");
            }
        }

        public IDbTransaction Transaction
        {
            get
            {
                // A dead transaction is cleared lazily on read, so the getter returns null once
                // the transaction has ended.
                if (_transaction != null && !_transaction.IsAlive)
                {
                    _transaction = null;
                }

                return _transaction?.GetTransaction();
            }
        }

        public virtual void Dispose()
        {
            switch (_disposalBehaviour)
            {
                case DbConnectionDisposalBehavior.Dispose:
                    Connection.Dispose();
                    break;
                case DbConnectionDisposalBehavior.Close:
                    DbConnectionHelpers.CloseAndForget(Connection);
                    break;
                case DbConnectionDisposalBehavior.Nothing:
                    break;
            }
            _transaction = null;
        }

        public IDbTransaction BeginTransaction()
        {
            // The parameterless overload uses ReadUncommitted, not the provider's default level.
            return BeginTransaction(IsolationLevel.ReadUncommitted);
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            // Only one live transaction is allowed at a time; a finished one may be replaced.
            if (_transaction != null && _transaction.IsAlive)
            {
                throw new Exception("Transaction still alive");
            }

            // Goes through Execute with keepAlive, so a closed connection is opened, retried on
            // failure and kept open for the transaction's lifetime.
            _transaction = new DbTransactionIsAliveDecorator(DbConnectionHelpers.Execute(Connection, () => Connection.BeginTransaction(il), keepAlive: true));
            return _transaction;
        }

        public virtual void Close()
        {
            Connection.Close();
            _transaction = null;
        }

        public void ChangeDatabase(string databaseName)
        {
            if (_transaction != null && _transaction.IsAlive)
            {
                throw new Exception("Transaction still alive");
            }
            Connection.ChangeDatabase(databaseName);
        }

        public IDbCommand CreateCommand()
        {
            var command = Connection.CreateCommand();
            // A dead transaction is dropped and the command gets none; a live one is attached to
            // the command.
            if (_transaction != null && !_transaction.IsAlive)
            {
                _transaction = null;
            }
            else
            {
                command.Transaction = _transaction?.GetTransaction();
            }
            return command;
        }

        public void Open()
        {
            // A freshly opened connection cannot carry an older transaction, so tracking is reset
            // before opening.
            _transaction = null;
            Connection.Open();
        }

        public string ConnectionString
        {
            get
            {
                return Connection.ConnectionString;
            }
            set
            {
                Connection.ConnectionString = value;
            }
        }

        public int ConnectionTimeout
        {
            get
            {
                return Connection.ConnectionTimeout;
            }
        }

        public string Database
        {
            get
            {
                return Connection.Database;
            }
        }

        public ConnectionState State
        {
            get
            {
                return Connection.State;
            }
        }

        object ICloneable.Clone()
        {
            // The clone wraps a clone of the inner connection with the default Dispose behavior,
            // whatever this instance uses, and it starts without a transaction.
            return new DbConnectionWithTransactionDecorator((IDbConnection) ((ICloneable) Connection).Clone());
        }
    }
}
