namespace CYLATRO.Database.Repositories.Dbo {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using System.CodeDom.Compiler;
    using CYLATRO.Database;
	using CYLATRO.Database.Entities.Dbo;
	using CYLATRO.Database.ResultSetReaders;
    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public class EinheitRepositoryBase : EntityRepository<EinheitEntity> {
        public EinheitRepositoryBase(DbConnectionFactory factory) : base(factory) {
        }

        public EinheitRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EinheitRepositoryBase(IDatabaseConnection connection) : base(connection) {
        }

        #region Protected Methods

        protected virtual T Get<T>(Int32 id) where T: EinheitEntity, new() {
             return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tEinheit] WHERE [kEinheit]=@id", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@id", SqlDbType.Int) { Value = id } }).FirstOrDefault();
        }

        #endregion

        #region Public Methods

        public EinheitEntity Get(Int32 id) {
            return this.Get<EinheitEntity>(id);
        }

        #endregion
    }
}
