#pragma warning disable CS1591

// Warning CS1591 disabled to avoid having to document auto-generated code.
// It is strongly recommended to remove this suppression and enable the
// warning once the generated code has been documented.

namespace CYLATRO.Database.Repositories.Rechnung
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using cylatroTools.Linq;
    using CYLATRO.Database.Entities.Rechnung;
    using CYLATRO.Database.ResultSetReaders;

    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class RechnungPositionEckdatenRepositoryBase
        : EntityRepository<RechnungPositionEckdatenEntity>
    {
        public RechnungPositionEckdatenRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungPositionEckdatenRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionEckdatenRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        protected virtual T Get<T>(int rechnungPositionId) where T : RechnungPositionEckdatenEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [Rechnung].[tRechnungPositionEckdaten] WHERE [kRechnungPosition]=@rechnungPositionId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@rechnungPositionId", SqlDbType.Int) { Value = rechnungPositionId }).FirstOrDefault();
        }

        public RechnungPositionEckdatenEntity Get(int rechnungPositionId)
        {
            return this.Get<RechnungPositionEckdatenEntity>(rechnungPositionId);
        }

        public IList<RechnungPositionEckdatenEntity> FindByRechnungPositionId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungPositionEckdatenEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungPositionEckdatenEntity>(string.Concat("WHERE tRechnungPositionEckdaten.kRechnungPosition IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }
    }
}

#pragma warning restore CS1591
