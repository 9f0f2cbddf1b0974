#pragma warning disable CS1591

// Warning CS1591 disabled to avoid having to document auto-generated code.
// It is strongly recommended to remove this suppression and enable the
// warning once the generated code has been documented.

namespace CYLATRO.Database.Repositories.Rechnung
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using cylatroTools.Linq;
    using CYLATRO.Database.Entities.Rechnung;
    using CYLATRO.Database.ResultSetReaders;

    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class RechnungPositionEigenschaftRepositoryBase
        : EntityRepository<RechnungPositionEigenschaftEntity>
    {
        public RechnungPositionEigenschaftRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungPositionEigenschaftRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionEigenschaftRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : RechnungPositionEigenschaftEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [Rechnung].[tRechnungPositionEigenschaft] WHERE [kRechnungPositionEigenschaft]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public RechnungPositionEigenschaftEntity Get(int id)
        {
            return this.Get<RechnungPositionEigenschaftEntity>(id);
        }
    }
}

#pragma warning restore CS1591
