/*
 * Upserts per-user, per-ship-from-country dates into Amazon.tBestelldatumLand, one MERGE statement
 * per group of input rows. MergeOrderDate writes dBestellDatum and MergeVcsDate writes dVcsDatum.
 * Both match target rows on kUser plus cShipFromCountry, so each pair holds one date of each kind,
 * and writing one column leaves the other as it was.
 */
using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Shared.Extensions;
using System; using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="BestelldatumLandEntity" />.
    /// </summary>
    public class BestelldatumLandRepository : BestelldatumLandRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BestelldatumLandRepository"/> class.
        /// </summary>
        public BestelldatumLandRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BestelldatumLandRepository"/> class.
        /// </summary>
        public BestelldatumLandRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BestelldatumLandRepository"/> class.
        /// </summary>
        public BestelldatumLandRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Writes only the order date: matched rows get a new dBestellDatum, and unmatched pairs
        /// are inserted with dBestellDatum only. An empty input runs no statement.
        /// </summary>
        public void MergeOrderDate(IEnumerable<BestelldatumLandEntity> bestellLand)
        {
            // Each group of 300 rows binds 900 parameters (three per row), which keeps one command
            // within SQL Server's limit of 2100 parameters.
            foreach (var slot in bestellLand.InSetsOf(300))
            {
                // Parameter names are numbered from 0 within each group, so every MERGE reuses
                // @kUser0, @kUser1 and so on without clashes. For example, the second row of a
                // group binds @kUser1, @dBestellDatum1 and @cShipFromCountry1.
                var dbValues = slot
                .SelectMany((item, index) => new IDbValue[] {
                DbValue.Create($"@kUser{index}", item.UserId, DbType.Int32),
                DbValue.Create($"@dBestellDatum{index}", item.BestellDatum, DbType.DateTime),
                DbValue.Create($"@cShipFromCountry{index}", item.ShipFromCountry, DbType.String),
                }).ToArray();
                // The VALUES list is built with the same per-group index as dbValues, so the row
                // tuples and the bound parameters line up one to one.
                var insertQuery = $@"
MERGE INTO Amazon.tBestelldatumLand
USING (VALUES {string.Join(",", slot.Select((item, index) => $"(@kUser{index}, @dBestellDatum{index}, @cShipFromCountry{index})"))})
	AS Source(kUser, dBestellDatum, cShipFromCountry)
		ON tBestelldatumLand.kUser = Source.kUser 
		AND tBestelldatumLand.cShipFromCountry = Source.cShipFromCountry 
WHEN MATCHED THEN 
	UPDATE
		SET tBestelldatumLand.dBestellDatum = Source.dBestellDatum
WHEN NOT MATCHED BY TARGET THEN 
	INSERT 
		(kUser, dBestellDatum, cShipFromCountry)
	VALUES (Source.kUser, Source.dBestellDatum, Source.cShipFromCountry);";

                GetConnection().ExecuteNonQuery(insertQuery, dbValues);
            }
        }
        /// <summary>
        /// Works like MergeOrderDate but writes dVcsDatum. Inserted rows therefore carry only the
        /// VCS date, and an existing dBestellDatum is never overwritten.
        /// </summary>
        public void MergeVcsDate(IEnumerable<BestelldatumLandEntity> bestellLand)
        {
            foreach (var slot in bestellLand.InSetsOf(300))
            {
                var dbValues = slot
                .SelectMany((item, index) => new IDbValue[] {
                DbValue.Create($"@kUser{index}", item.UserId, DbType.Int32),
                DbValue.Create($"@dVcsDatum{index}", item.VcsDatum, DbType.DateTime),
                DbValue.Create($"@cShipFromCountry{index}", item.ShipFromCountry, DbType.String),
                }).ToArray();

                // Source columns are named like the target columns, so the UPDATE and INSERT
                // clauses copy dVcsDatum straight across.
                var insertQuery = $@"
MERGE INTO Amazon.tBestelldatumLand
USING (VALUES {string.Join(",", slot.Select((item, index) => $"(@kUser{index}, @dVcsDatum{index}, @cShipFromCountry{index})"))})
	AS Source(kUser, dVcsDatum, cShipFromCountry)
		ON tBestelldatumLand.kUser = Source.kUser 
		AND tBestelldatumLand.cShipFromCountry = Source.cShipFromCountry 
WHEN MATCHED THEN 
	UPDATE
		SET tBestelldatumLand.dVcsDatum = Source.dVcsDatum
WHEN NOT MATCHED BY TARGET THEN 
	INSERT 
		(kUser, dVcsDatum, cShipFromCountry)
	VALUES (Source.kUser, Source.dVcsDatum, Source.cShipFromCountry);";

                GetConnection().ExecuteNonQuery(insertQuery, dbValues);
            }
        }

    }
}
