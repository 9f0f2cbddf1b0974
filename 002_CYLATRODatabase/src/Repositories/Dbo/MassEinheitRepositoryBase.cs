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
	/// Repository definition for type <c>MassEinheitEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>MassEinheitEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class MassEinheitRepositoryBase : EntityRepository<MassEinheitEntity> {
		/// <Summary>
		/// Repository constructor for type <c>MassEinheitEntity</c>.
		/// </Summary>
		public MassEinheitRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>MassEinheitEntity</c>.
		/// </Summary>
		public MassEinheitRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>MassEinheitEntity</c>.
		/// </Summary>
		public MassEinheitRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>MassEinheitEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int id) where T : MassEinheitEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tMassEinheit] WHERE [kMassEinheit]=@id", new IDbDataParameter[] {
        			new SqlParameter("@id", SqlDbType.Int) {Value = id},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>MassEinheitEntity</c></summary>
		[DebuggerNonUserCode]
		public MassEinheitEntity Get(int id) {
			return Get<MassEinheitEntity>(id);
		}
	} // EOC
} // EON
