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
    public class RechnungPositionFileRepositoryBase
        : EntityRepository<RechnungPositionFileEntity>
    {
        public RechnungPositionFileRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungPositionFileRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionFileRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : RechnungPositionFileEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [Rechnung].[tRechnungPositionFile] WHERE [kRechnungPositionFile]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public RechnungPositionFileEntity Get(int id)
        {
            return this.Get<RechnungPositionFileEntity>(id);
        }

        public IList<RechnungPositionFileEntity> FindByRechnungPositionId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungPositionFileEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungPositionFileEntity>(string.Concat("WHERE tRechnungPositionFile.kRechnungPosition IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }

        public IList<RechnungPositionFileEntity> FindByRechnungId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungPositionFileEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungPositionFileEntity>(string.Concat("WHERE tRechnungPositionFile.kRechnung IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }

        public IList<RechnungPositionFileEntity> FindByFileId(IEnumerable<int> keys)
        {
            var buffer = new List<RechnungPositionFileEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                buffer.AddRange(GetConnection().FindAllWhere<RechnungPositionFileEntity>(string.Concat("WHERE tRechnungPositionFile.kFile IN (", string.Join<int>(" ,", chunk), ")")));
            }
            return buffer;
        }
    }
}

#pragma warning restore CS1591
