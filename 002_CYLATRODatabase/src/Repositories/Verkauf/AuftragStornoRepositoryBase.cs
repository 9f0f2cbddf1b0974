using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using cylatroTools.Linq;

using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Repositories.Verkauf
{
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public class AuftragStornoRepositoryBase : EntityRepository<AuftragStornoEntity>
    {
        /// <inheritdoc />
        public AuftragStornoRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public AuftragStornoRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection,
            disposeConnection)
        {
        }

        /// <inheritdoc />
        public AuftragStornoRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }


        /// <param name="auftragId"></param>
        protected virtual T Get<T>(int auftragId) where T : AuftragStornoEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [Verkauf].[tAuftragStorno] WHERE [kAuftrag]=@auftragId",
                MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single,
                new SqlParameter[] {new SqlParameter("@auftragId", SqlDbType.Int) {Value = auftragId}}).FirstOrDefault();
        }


        /// <summary>
        /// Get AuftragStornoEntity by PrimaryKey(s)
        /// </summary>
        /// <param name="auftragId"></param>
        public AuftragStornoEntity Get(int auftragId)
        {
            return Get<AuftragStornoEntity>(auftragId);
        }

        /// <summary>
        /// Find all AuftragStornoEntities by one or multiple kAuftragStornogrund.
        /// </summary>
        /// <param name="keys"></param>
        public IList<AuftragStornoEntity> FindByAuftragStornogrundId(IEnumerable<int> keys)
        {
            var result = new List<AuftragStornoEntity>();

            foreach (var chunk in keys.Distinct()
                .InSetsOf(300)
                .Select(c => c.ToList()))
            {
                result.AddRange(GetConnection()
                    .FindAllWhere<AuftragStornoEntity>(
                        $"WHERE tAuftragStorno.kAuftragStornogrund IN ({string.Join(" ,", chunk)})"));
            }

            return result;
        }
    }
}
