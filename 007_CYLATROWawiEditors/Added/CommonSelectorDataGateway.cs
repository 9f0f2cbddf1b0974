/*
 * Runs two fixed SQL queries on a connection from DbConnectionManager.Current. Each maps its
 * private row type to a DTO and materializes the list before the using disposes the connection on
 * return.
 */
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;
using CYLATRO.Database;

namespace CYLATRO.Wawi.Editors.Repositories;

/// <summary>
/// Reads the countries (dbo.tLand) and states (dbo.tBundesland) for the selection lists.
/// </summary>
internal class CommonSelectorDataGateway : ICommonSelectorDataGateway
{
    public IEnumerable<LandDto> GetAllLaender()
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        // ToList completes the DTO list while the connection is still open, because the using
        // disposes it as the method returns.
        return connection.Query<LandRow>("SELECT cISO, cName FROM dbo.tLand ORDER BY cName")
            .Select(x => new LandDto { Iso = x.cISO, Name = x.cName })
            .ToList();
    }

    public IEnumerable<BundeslandDto> GetAllBundeslaender()
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        // Ordering by country ISO code first groups the states by country, with names sorted
        // within each country.
        return connection.Query<BundeslandRow>("SELECT cLandISO, cKuerzel, cName FROM dbo.tBundesland ORDER BY cLandISO, cName")
            .Select(x => new BundeslandDto { LandIso = x.cLandISO, Kuerzel = x.cKuerzel, Name = x.cName })
            .ToList();
    }

    /// <summary>
    /// Row shapes are private to the gateway; their property names and Column attributes both equal
    /// the selected column names.
    /// </summary>
    private sealed class LandRow
    {
        [Column("cISO")]
        public string cISO { get; set; }

        [Column("cName")]
        public string cName { get; set; }
    }

    private sealed class BundeslandRow
    {
        [Column("cLandISO")]
        public string cLandISO { get; set; }

        [Column("cKuerzel")]
        public string cKuerzel { get; set; }

        [Column("cName")]
        public string cName { get; set; }
    }
}
