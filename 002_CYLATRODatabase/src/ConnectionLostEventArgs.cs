using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database;

/// <summary>
/// Arguments describing a lost database connection.
/// </summary>
[ExcludeFromCodeCoverage]
public sealed class ConnectionLostEventArgs : EventArgs
{
    private readonly IDbConnection _connection;
    private readonly SqlException _error;

    /// <summary>
    /// Initializes a new instance of the <see cref="ConnectionLostEventArgs"/> class
    /// </summary>
    /// <param name="error">The error thrown.</param>
    public ConnectionLostEventArgs(IDbConnection connection, SqlException error)
    {
        _connection = connection;
        _error = error;
        // Subscribers opt in to a retry; left false, the failure stands.
        TryAgain = false;
    }

    /// <summary>
    /// Determines whether the query should be retried.
    /// </summary>
    /// <remarks>
    /// Set to true if the problem is handled by the subscriber
    /// </remarks>
    public bool TryAgain { get; set; }

    public IDbConnection Connection => _connection;
    public SqlException Error => _error;
}
