/*
 * Reads tax classes from dbo.tSteuerklasse: the inherited Get loads one row by kSteuerklasse, and
 * GetAll here loads the whole table. Both run on the connection returned by GetConnection,
 * whichever of the three constructor forms supplied it.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Database.Entities.SteuerFinanzen;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.SteuerFinanzen
{
    public class SteuerklasseRepository : SteuerklasseRepositoryBase
    {
        /// <inheritdoc />
        public SteuerklasseRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public SteuerklasseRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection,
            disposeConnection)
        {
        }

        /// <inheritdoc />
        public SteuerklasseRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Has no WHERE clause, so the list holds one entity per table row; only kSteuerklasse,
        /// cName, nStandard and nTyp are selected.
        /// </summary>
        public List<SteuerklasseEntity> GetAll()
        {
            return GetConnection().Query<SteuerklasseEntity>(
                "SELECT tSteuerklasse.kSteuerklasse \r\n" +
                "," + "tSteuerklasse.cName \r\n" +
                "," + "tSteuerklasse.nStandard \r\n" +
                "," + "tSteuerklasse.nTyp \r\n" +
                "FROM dbo.tSteuerklasse;"
            ).ToList();
        }
    }
}
