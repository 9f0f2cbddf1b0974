/*
 * Reads rows of dbo.tHersteller; alongside the base's Get by kHersteller and GetByName on cName,
 * it adds GetAll, which loads the whole table.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYLATRO.Database.Entities.Hersteller;

namespace CYLATRO.Database.Repositories.Hersteller
{
    /// <summary>
    /// Repository for accessing and updating data for entity Hersteller (tHersteller).
    /// </summary>
    public class HerstellerRepository : HerstellerRepositoryBase
    {
        public HerstellerRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public HerstellerRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public HerstellerRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }

        /// <summary>
        /// Returns every row unfiltered; ToList runs the query to completion before returning, so
        /// callers get an in-memory list.
        /// </summary>
        public List<HerstellerEntity> GetAll()
        {
            return GetConnection().Query<HerstellerEntity>(
                @"SELECT tHersteller.*
                    FROM dbo.tHersteller;").ToList();
        }
    }
}
