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
	/// Repository definition for type <c>PlattformEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>PlattformEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class PlattformRepositoryBase : EntityRepository<PlattformEntity> {
		/// <Summary>
		/// Repository constructor for type <c>PlattformEntity</c>.
		/// </Summary>
		public PlattformRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>PlattformEntity</c>.
		/// </Summary>
		public PlattformRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>PlattformEntity</c>.
		/// </Summary>
		public PlattformRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>PlattformEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int plattform) where T : PlattformEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tPlattform] WHERE [nPlattform]=@plattform", new IDbDataParameter[] {
        			new SqlParameter("@plattform", SqlDbType.Int) {Value = plattform},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>PlattformEntity</c></summary>
		[DebuggerNonUserCode]
		public PlattformEntity Get(int plattform) {
			return Get<PlattformEntity>(plattform);
		}
	} // EOC
} // EON
