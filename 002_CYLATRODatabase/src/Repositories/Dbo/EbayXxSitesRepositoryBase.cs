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
    public class EbayXxSitesRepositoryBase : EntityRepository<EbayXxSitesEntity> {
        public EbayXxSitesRepositoryBase(DbConnectionFactory factory) : base(factory) {
        }

        public EbayXxSitesRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EbayXxSitesRepositoryBase(IDatabaseConnection connection) : base(connection) {
        }

        #region Protected Methods

        protected virtual T Get<T>(Int32 siteID) where T: EbayXxSitesEntity, new() {
             return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[ebay_xx_sites] WHERE [SiteID]=@siteID", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@siteID", SqlDbType.Int) { Value = siteID } }).FirstOrDefault();
        }

        #endregion

        #region Public Methods

        public EbayXxSitesEntity Get(Int32 siteID) {
            return this.Get<EbayXxSitesEntity>(siteID);
        }

        #endregion
    }
}
