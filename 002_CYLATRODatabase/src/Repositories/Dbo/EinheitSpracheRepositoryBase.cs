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
    public class EinheitSpracheRepositoryBase : EntityRepository<EinheitSpracheEntity> {
        public EinheitSpracheRepositoryBase(DbConnectionFactory factory) : base(factory) {
        }

        public EinheitSpracheRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EinheitSpracheRepositoryBase(IDatabaseConnection connection) : base(connection) {
        }

        #region Protected Methods

        protected virtual T Get<T>(Int32 einheitId, Int32 spracheId) where T: EinheitSpracheEntity, new() {
             return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tEinheitSprache] WHERE [kEinheit]=@einheitId AND [kSprache]=@spracheId", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@einheitId", SqlDbType.Int) { Value = einheitId }, new SqlParameter("@spracheId", SqlDbType.Int) { Value = spracheId } }).FirstOrDefault();
        }

        #endregion

        #region Public Methods

        public EinheitSpracheEntity Get(Int32 einheitId, Int32 spracheId) {
            return this.Get<EinheitSpracheEntity>(einheitId, spracheId);
        }

        #endregion

        #region FK Queries

        public IList<EinheitSpracheEntity> FindByEinheitId(IEnumerable<int> keys) {
			var results = new List<EinheitSpracheEntity>();
			foreach (var pageOfIds in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
				results.AddRange(GetConnection().FindAllWhere<EinheitSpracheEntity>($"WHERE tEinheitSprache.kEinheit IN ({string.Join(" ,", pageOfIds)})"));
			}
			return results;
		}

        public IList<EinheitSpracheEntity> FindBySpracheId(IEnumerable<int> keys) {
			var results = new List<EinheitSpracheEntity>();
			foreach (var pageOfIds in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
				results.AddRange(GetConnection().FindAllWhere<EinheitSpracheEntity>($"WHERE tEinheitSprache.kSprache IN ({string.Join(" ,", pageOfIds)})"));
			}
			return results;
		}

        #endregion
    }
}
