/*
 * Holds the database connection given at construction and exposes it as Session; it has no other
 * state.
 */
using CYLATRO.Database;

namespace CYLATRO.Framework.Database;

internal sealed class DbSessionStoredProcedures : IDbSessionStoredProcedures
{
    /// <inheritdoc />
    public DbSessionStoredProcedures(IDatabaseConnection session)
    {
        Session = session;
    }

    /// <inheritdoc />
    public IDatabaseConnection Session { get; }
}
