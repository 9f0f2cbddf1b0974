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
    public class GutschrifteigenschaftRepositoryBase : EntityRepository<GutschrifteigenschaftEntity> {
        public GutschrifteigenschaftRepositoryBase(DbConnectionFactory factory) : base(factory) {
        }

        public GutschrifteigenschaftRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public GutschrifteigenschaftRepositoryBase(IDatabaseConnection connection) : base(connection) {
        }

        #region Protected Methods

        protected virtual T Get<T>(Int32 id) where T: GutschrifteigenschaftEntity, new() {
             return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tgutschrifteigenschaft] WHERE [kGutschriftEigenschaft]=@id", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.Single, new IDbDataParameter[] { new SqlParameter("@id", SqlDbType.Int) { Value = id } }).FirstOrDefault();
        }

        #endregion

        #region Public Methods

        public GutschrifteigenschaftEntity Get(Int32 id) {
            return this.Get<GutschrifteigenschaftEntity>(id);
        }

        #endregion

        #region FK Queries

        public IList<GutschrifteigenschaftEntity> FindByEigenschaftWertId(IEnumerable<int> keys) {
			var results = new List<GutschrifteigenschaftEntity>();
			foreach (var pageOfIds in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
				results.AddRange(GetConnection().FindAllWhere<GutschrifteigenschaftEntity>($"WHERE tgutschrifteigenschaft.kEigenschaftWert IN ({string.Join(" ,", pageOfIds)})"));
			}
			return results;
		}

        public IList<GutschrifteigenschaftEntity> FindByGutschriftPosId(IEnumerable<int> keys) {
			var results = new List<GutschrifteigenschaftEntity>();
			foreach (var pageOfIds in keys.Distinct().InSetsOf(300).Select(c => c.ToList())) {
				results.AddRange(GetConnection().FindAllWhere<GutschrifteigenschaftEntity>($"WHERE tgutschrifteigenschaft.kGutschriftPos IN ({string.Join(" ,", pageOfIds)})"));
			}
			return results;
		}

        #endregion
    }
}
