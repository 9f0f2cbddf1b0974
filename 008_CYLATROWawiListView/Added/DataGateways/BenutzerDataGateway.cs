/*
 * Reads users of dbo.tBenutzer in two forms: the active users linked to a client, as selection
 * entries, and one user by key, as a full record. Each call opens its own connection from the
 * factory and disposes it before returning, and rows are mapped through BenutzerRow.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Database;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Wawi.UserManagement.Contracts.Repository;

namespace CYLATRO.Wawi.ListView.Repository;

/// <summary>
/// The users of dbo.tBenutzer; a user belongs to a client (Mandant) through dbo.tBenutzerFirma.
/// </summary>
internal sealed class BenutzerDataGateway : IBenutzerDataGateway
{
    /// <summary>
    /// DISTINCT is needed because a user linked to the client by more than one tBenutzerFirma row
    /// would otherwise be listed once per link; users without nAktiv = 1 are left out.
    /// </summary>
    private const string SelectBenutzerOfMandant = """
        SELECT DISTINCT tBenutzer.kBenutzer, tBenutzer.cName
        FROM dbo.tBenutzer
        JOIN dbo.tBenutzerFirma ON tBenutzerFirma.kBenutzer = tBenutzer.kBenutzer
        WHERE tBenutzerFirma.kMandant = @kMandant AND tBenutzer.nAktiv = 1
        """;

    private const string SelectBenutzer = """
        SELECT tBenutzer.kBenutzer, tBenutzer.cLogin, tBenutzer.cName
        FROM dbo.tBenutzer
        WHERE tBenutzer.kBenutzer = @kBenutzer
        """;

    private readonly Func<IDbConnection> _connectionFactory;

    public BenutzerDataGateway()
        : this(() => DbConnectionManager.Current.GetDatabaseConnection())
    {
    }

    /// <summary>
    /// The caller supplies the connection source here; the public constructor uses the current
    /// connection of DbConnectionManager.
    /// </summary>
    internal BenutzerDataGateway(Func<IDbConnection> connectionFactory)
    {
        _connectionFactory = connectionFactory;
    }

    public IEnumerable<BenutzerSelectionDto> GetAvailableBenutzer(MandantKey mandantKey)
    {
        using var connection = _connectionFactory();
        // ToList runs the query before the using disposes the connection. A client with no active
        // users gives an empty list.
        return connection.Query<BenutzerRow>(SelectBenutzerOfMandant, new { kMandant = mandantKey.kMandant })
            .Select(row => new BenutzerSelectionDto { BenutzerKey = new BenutzerKey(row.kBenutzer), BenutzerName = row.cName })
            .ToList();
    }

    public BenutzerDto GetBenutzerByKey(BenutzerKey benutzerKey)
    {
        using var connection = _connectionFactory();
        // FirstOrDefault gives null for an unknown key. BenutzerName is filled from cLogin and
        // BenutzerDisplayName from cName.
        return connection.Query<BenutzerRow>(SelectBenutzer, new { kBenutzer = benutzerKey.kBenutzer })
            .Select(row => new BenutzerDto { BenutzerKey = new BenutzerKey(row.kBenutzer), BenutzerName = row.cLogin, BenutzerDisplayName = row.cName })
            .FirstOrDefault();
    }

    internal sealed class BenutzerRow
    {
        [Column("kBenutzer")]
        public int kBenutzer { get; set; }

        [Column("cLogin")]
        public string cLogin { get; set; }

        [Column("cName")]
        public string cName { get; set; }
    }
}
