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
    public class EbayUsertexteRepositoryBase : EntityRepository<EbayUsertexteEntity> {
        public EbayUsertexteRepositoryBase(DbConnectionFactory factory) : base(factory) {
        }

        public EbayUsertexteRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EbayUsertexteRepositoryBase(IDatabaseConnection connection) : base(connection) {
        }

        #region Protected Methods

        protected virtual T Get<T>(Int32 ebayUserTexteId) where T: EbayUsertexteEntity, new() {
             return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[ebay_usertexte] WHERE [kEbayUserTexte]=@ebayUserTexteId", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@ebayUserTexteId", SqlDbType.Int) { Value = ebayUserTexteId } }).FirstOrDefault();
        }

        #endregion

        #region Public Methods

        public EbayUsertexteEntity Get(Int32 ebayUserTexteId) {
            return this.Get<EbayUsertexteEntity>(ebayUserTexteId);
        }

        #endregion

        #region FK Queries

        public IList<EbayUsertexteEntity> FindByEbayUserId(IEnumerable<int> keys) {
			var results = new List<EbayUsertexteEntity>();
			foreach (var pageOfIds in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
				results.AddRange(GetConnection().FindAllWhere<EbayUsertexteEntity>($"WHERE ebay_usertexte.kEbayUser IN ({string.Join(" ,", pageOfIds)})"));
			}
			return results;
		}

        #endregion
    }
}
