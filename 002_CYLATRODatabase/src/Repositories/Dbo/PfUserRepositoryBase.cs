using System.Data.Common;
using System.Linq;
using cylatroTools.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Repositories;
using CYLATRO.Database.ResultSetReaders;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.CodeDom.Compiler;
using CYLATRO.Data.Contracts;
using CYLATRO.Shared;
using CYLATRO.Database.Entities.Dbo;

namespace CYLATRO.Database.Repositories.Dbo {
	/// <Summary>
	/// Repository definition for type <c>PfUserEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>PfUserEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class PfUserRepositoryBase : EntityRepository<PfUserEntity> {
		/// <Summary>
		/// Repository constructor for type <c>PfUserEntity</c>.
		/// </Summary>
		public PfUserRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>PfUserEntity</c>.
		/// </Summary>
		public PfUserRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>PfUserEntity</c>.
		/// </Summary>
		public PfUserRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>PfUserEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int userId) where T : PfUserEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[pf_user] WHERE [kUser]=@userId", new IDbDataParameter[] {
        			new SqlParameter("@userId", SqlDbType.Int) {Value = userId},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>PfUserEntity</c></summary>
		[DebuggerNonUserCode]
		public PfUserEntity Get(int userId) {
			return Get<PfUserEntity>(userId);
		}
        /// <Summary>Get method for dapper-repository type <c>PfUserEntity</c></summary> 
        [DebuggerNonUserCode]
        public virtual T GetById1<T>(string id1) where T : PfUserEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[pf_user] WHERE [cId1]=@id1", new IDbDataParameter[] {
        			new SqlParameter("@id1", SqlDbType.NVarChar) {Value = id1},
        		}).FirstOrDefault();
        }
	} // EOC
} // EON
