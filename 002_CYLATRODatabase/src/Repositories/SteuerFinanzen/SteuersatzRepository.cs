/*
 * Reads tax rates from dbo.tSteuersatz. GetAll returns every row with its eight listed columns.
 * FindByFirmaId joins tax zones to rates and collects rate values for a set of kFirma keys,
 * running one parameterized query per key batch. AddParameter names each batch's parameters and
 * fills that batch's list as a side effect. The base class adds lookups by kSteuersatz, by tax
 * class and zone, and by zone keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CYLATRO.Database.Entities.SteuerFinanzen;
using CYLATRO.Shared.Extensions;
using System.Data;
using System.Data.SqlClient;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.SteuerFinanzen
{
    public class SteuersatzRepository : SteuersatzRepositoryBase
    {
        /// <inheritdoc />
        public SteuersatzRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public SteuersatzRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection,
            disposeConnection)
        {
        }

        /// <inheritdoc />
        public SteuersatzRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        public List<SteuersatzEntity> GetAll()
        {
            return GetConnection().Query<SteuersatzEntity>(
                "SELECT tSteuersatz.kSteuersatz\r\n" +
                "," + "tSteuersatz.kSteuerzone\r\n" +
                "," + "tSteuersatz.kSteuerklasse\r\n" +
                "," + "tSteuersatz.fSteuersatz\r\n" +
                "," + "tSteuersatz.nPrio\r\n" +
                "," + "tSteuersatz.kStSchl\r\n" +
                "," + "tSteuersatz.kStSchlIGL\r\n" +
                "," + "tSteuersatz.kStSchlUStIGL\r\n" +
                " FROM dbo.tSteuersatz;"
            ).ToList();
        }
        
        /// <summary>
        /// Only fSteuersatz is selected, so the returned entities carry just the rate. DISTINCT
        /// applies within one batch, so a rate found in two batches appears twice. An empty key
        /// sequence runs no query and yields an empty list.
        /// </summary>
        public IList<SteuersatzEntity> FindByFirmaId(IEnumerable<int> keys)
        {
            var result = new List<SteuersatzEntity>();

            // Duplicate keys are removed before batching, so no batch repeats a parameter.
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                // A fresh list per batch restarts the names at @P_0; keys 5 and 9 give the clause
                // "@P_0, @P_1".
                var parameters = new List<IDbDataParameter>();
                var inClause = string.Join(", ", chunk.Select(id => AddParameter(id, parameters)));
                // Must follow string.Join: the Select above is lazy, and only Join's enumeration
                // calls AddParameter and fills the list.
                var parametersArray = parameters.ToArray();
                
                var items = GetConnection().Query<SteuersatzEntity>(
                    @"
SELECT DISTINCT tSteuersatz.fSteuersatz
FROM dbo.tSteuerzone
JOIN dbo.tSteuersatz ON tSteuerzone.kSteuerzone = tSteuersatz.kSteuerzone
WHERE tSteuerzone.kFirma IN (" + inClause + ")", parametersArray);

                result.AddRange(items);
            }

            return result;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string AddParameter(object value, List<IDbDataParameter> parameters)
        {
            // The name comes from the list's current count, so names follow key order within the
            // batch; SqlParameter infers the database type from the boxed value.
            var parameter = new SqlParameter($"@P_{parameters.Count}", value);
            parameters.Add(parameter);
            return parameter.ParameterName;
        }
    }
}
