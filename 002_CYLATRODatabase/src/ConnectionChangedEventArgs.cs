/*
 * Event data for a changed connection. ConnectionString reads through the stored parameters, so a
 * null parameters object only throws when it is read.
 */
using System;

namespace CYLATRO.Database;

public class ConnectionChangedEventArgs : EventArgs
{
    private readonly DbConnectionParameters _parameters;

    public ConnectionChangedEventArgs(DbConnectionParameters parameters)
    {
        _parameters = parameters;
    }

    public string ConnectionString => _parameters.ConnectionString;

    public DbConnectionParameters Parameters => _parameters;
}
