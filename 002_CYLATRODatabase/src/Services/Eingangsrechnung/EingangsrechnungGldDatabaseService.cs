/*
 * Wraps a connection by starting a batch on it and disposing that batch; a null connection leaves
 * Connection null.
 */
using System;
using CYLATRO.Database;

namespace CYLATRO.Database.Services.Eingangsrechnung;

public class EingangsrechnungGldDatabaseService : IDisposable
{
    public EingangsrechnungGldDatabaseService(IDatabaseConnection connection)
    {
        Connection = connection?.BeginBatch();
    }

    public IDatabaseConnection? Connection { get; }

    public void Dispose() =>
        Connection?.Dispose();
}
