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
	/// Repository definition for type <c>PfAmazonPlattformEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>PfAmazonPlattformEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class PfAmazonPlattformRepositoryBase : EntityRepository<PfAmazonPlattformEntity> {
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonPlattformEntity</c>.
		/// </Summary>
		public PfAmazonPlattformRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonPlattformEntity</c>.
		/// </Summary>
		public PfAmazonPlattformRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonPlattformEntity</c>.
		/// </Summary>
		public PfAmazonPlattformRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>PfAmazonPlattformEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int plattformId) where T : PfAmazonPlattformEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[pf_amazon_plattform] WHERE [kPlattform]=@plattformId", new IDbDataParameter[] {
        			new SqlParameter("@plattformId", SqlDbType.Int) {Value = plattformId},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>PfAmazonPlattformEntity</c></summary>
		[DebuggerNonUserCode]
		public PfAmazonPlattformEntity Get(int plattformId) {
			return Get<PfAmazonPlattformEntity>(plattformId);
		}
	} // EOC
} // EON
