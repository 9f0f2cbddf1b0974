using System.Data;

namespace CYLATRO.Database
{
    /// <summary>
    /// Diese Klasse wickelt ein <see cref="IDbTransaction"/> und setzt bei der Auslieferung
    /// <see cref="IsAlive"/> auf <see langword="false"/>.
    /// </summary>
    internal class DbTransactionIsAliveDecorator : IDbTransaction
    {
        private readonly IDbTransaction _transaction;
        private bool _isDisposed;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DbTransactionIsAliveDecorator"/>-Klasse.
        /// </summary>
        /// <param name="transaction">
        /// Die in die Transaction-Klasse zu wickelnde Transaction-Klasse.
        /// </param>
        public DbTransactionIsAliveDecorator(IDbTransaction transaction)
        {
            _transaction = transaction;
        }

        /// <summary>
        /// False after Commit, Rollback or Dispose; the flag is never reset, so one call ends the
        /// decorator's life.
        /// </summary>
        public bool IsAlive => !_isDisposed;

        #region snippet of IDbTransaction

        /// <summary>
        /// Führt im darunterliegende Transaction ein Dispose aus.
        /// </summary>
        public void Dispose()
        {
            // The flag is set before the inner call, so the decorator also counts as finished when
            // the inner call throws.
            _isDisposed = true;
            _transaction.Dispose();
        }

        /// <summary>
        /// Führt die Transaction raus.
        /// </summary>
        public void Commit()
        {
            _isDisposed = true;
            // As with Dispose, a failing Commit still leaves IsAlive false.
            _transaction.Commit();
        }

        /// <summary>
        /// Führt im darunterliegende Transaction ein Rollback aus.
        /// </summary>
        public void Rollback()
        {
            _isDisposed = true;
            _transaction.Rollback();
        }

        /// <summary>
        /// Ruft die <see cref="IDbConnection"/> ab.
        /// </summary>
        public IDbConnection Connection => _transaction.Connection;

        /// <summary>
        /// Ruft den <see cref="IsolationLevel"/> ab.
        /// </summary>
        public IsolationLevel IsolationLevel => _transaction.IsolationLevel;

        #endregion

        /// <summary>
        /// Ruft die enthaltene Transaction ab.
        /// </summary>
        /// <returns>Die enthaltene Transaction</returns>
        public IDbTransaction GetTransaction()
        {
            // Hands out the inner transaction, whose calls bypass the IsAlive tracking.
            return _transaction;
        }
    }
}
