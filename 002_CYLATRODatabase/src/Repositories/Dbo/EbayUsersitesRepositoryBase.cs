namespace CYLATRO.Database.Repositories.Dbo {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using System.CodeDom.Compiler;
    using cylatroTools.Linq;
	using CYLATRO.Database;
	using CYLATRO.Database.Entities.Dbo;
	using CYLATRO.Database.ResultSetReaders;
    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public class EbayUsersitesRepositoryBase : EntityRepository<EbayUsersitesEntity> {
        public EbayUsersitesRepositoryBase(DbConnectionFactory factory) : base(factory) {
        }

        public EbayUsersitesRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EbayUsersitesRepositoryBase(IDatabaseConnection connection) : base(connection) {
        }

        #region Protected Methods

        protected virtual T Get<T>(Int32 ebayuserId, Int32 siteId) where T: EbayUsersitesEntity, new() {
             return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[ebay_usersites] WHERE [kEbayuser]=@ebayuserId AND [SiteId]=@siteId", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@ebayuserId", SqlDbType.Int) { Value = ebayuserId }, new SqlParameter("@siteId", SqlDbType.Int) { Value = siteId } }).FirstOrDefault();
        }

        #endregion

        #region Public Methods

        public EbayUsersitesEntity Get(Int32 ebayuserId, Int32 siteId) {
            return this.Get<EbayUsersitesEntity>(ebayuserId, siteId);
        }

        #endregion

        #region FK Queries

        public IList<EbayUsersitesEntity> FindByEbayuserId(IEnumerable<int> keys) {
			var results = new List<EbayUsersitesEntity>();
			foreach (var pageOfIds in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
				results.AddRange(GetConnection().FindAllWhere<EbayUsersitesEntity>($"WHERE ebay_usersites.kEbayuser IN ({string.Join(" ,", pageOfIds)})"));
			}
			return results;
		}

        public IList<EbayUsersitesEntity> FindBySiteId(IEnumerable<int> keys) {
			var results = new List<EbayUsersitesEntity>();
			foreach (var pageOfIds in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
				results.AddRange(GetConnection().FindAllWhere<EbayUsersitesEntity>($"WHERE ebay_usersites.SiteId IN ({string.Join(" ,", pageOfIds)})"));
			}
			return results;
		}

        #endregion
    }
}
