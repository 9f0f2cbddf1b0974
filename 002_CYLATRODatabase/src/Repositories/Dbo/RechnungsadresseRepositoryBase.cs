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
	/// Repository definition for type <c>RechnungsadresseEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>RechnungsadresseEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungsadresseRepositoryBase : EntityRepository<RechnungsadresseEntity> {
		/// <Summary>
		/// Repository constructor for type <c>RechnungsadresseEntity</c>.
		/// </Summary>
		public RechnungsadresseRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>RechnungsadresseEntity</c>.
		/// </Summary>
		public RechnungsadresseRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>RechnungsadresseEntity</c>.
		/// </Summary>
		public RechnungsadresseRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>RechnungsadresseEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int id) where T : RechnungsadresseEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[trechnungsadresse] WHERE [kRechnungsAdresse]=@id", new IDbDataParameter[] {
        			new SqlParameter("@id", SqlDbType.Int) {Value = id},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>RechnungsadresseEntity</c></summary>
		[DebuggerNonUserCode]
		public RechnungsadresseEntity Get(int id) {
			return Get<RechnungsadresseEntity>(id);
		}
	} // EOC
} // EON
