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
    public class RechnungPositionRepositoryBase
        : EntityRepository<RechnungPositionEntity>
    {
        public RechnungPositionRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungPositionRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : RechnungPositionEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [Rechnung].[tRechnungPosition] WHERE [kRechnungPosition]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public RechnungPositionEntity Get(int id)
        {
            return this.Get<RechnungPositionEntity>(id);
        }

        public IList<RechnungPositionEntity> FindByRechnungId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungPositionEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungPositionEntity>(string.Concat("WHERE tRechnungPosition.kRechnung IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }

        public IList<RechnungPositionEntity> FindByAuftragPositionId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungPositionEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungPositionEntity>(string.Concat("WHERE tRechnungPosition.kAuftragPosition IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }

        public IList<RechnungPositionEntity> FindBySteuerschluesselId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungPositionEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungPositionEntity>(string.Concat("WHERE tRechnungPosition.kSteuerschluessel IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }

        public IList<RechnungPositionEntity> FindBySteuerklasseId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungPositionEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungPositionEntity>(string.Concat("WHERE tRechnungPosition.kSteuerklasse IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }
    }
}

#pragma warning restore CS1591
