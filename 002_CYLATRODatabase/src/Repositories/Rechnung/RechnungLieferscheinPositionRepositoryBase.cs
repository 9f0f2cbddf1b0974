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
    public class RechnungLieferscheinPositionRepositoryBase
        : EntityRepository<RechnungLieferscheinPositionEntity>
    {
        public RechnungLieferscheinPositionRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungLieferscheinPositionRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungLieferscheinPositionRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        protected virtual T Get<T>(int rechnungPositionId, int lieferscheinPositionId) where T : RechnungLieferscheinPositionEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [Rechnung].[tRechnungLieferscheinPosition] WHERE [kRechnungPosition]=@rechnungPositionId AND [kLieferscheinPosition]=@lieferscheinPositionId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@rechnungPositionId", SqlDbType.Int) { Value = rechnungPositionId },
                new SqlParameter("@lieferscheinPositionId", SqlDbType.Int) { Value = lieferscheinPositionId }).FirstOrDefault();
        }

        public RechnungLieferscheinPositionEntity Get(int rechnungPositionId, int lieferscheinPositionId)
        {
            return this.Get<RechnungLieferscheinPositionEntity>(rechnungPositionId, lieferscheinPositionId);
        }

        public IList<RechnungLieferscheinPositionEntity> FindByRechnungPositionId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungLieferscheinPositionEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungLieferscheinPositionEntity>(string.Concat("WHERE tRechnungLieferscheinPosition.kRechnungPosition IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }

        public IList<RechnungLieferscheinPositionEntity> FindByLieferscheinPositionId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungLieferscheinPositionEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungLieferscheinPositionEntity>(string.Concat("WHERE tRechnungLieferscheinPosition.kLieferscheinPosition IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }
    }
}

#pragma warning restore CS1591
