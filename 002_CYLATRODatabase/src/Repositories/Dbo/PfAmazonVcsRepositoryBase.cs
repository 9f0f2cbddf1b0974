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
	/// Repository definition for type <c>PfAmazonVcsEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>PfAmazonVcsEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class PfAmazonVcsRepositoryBase : EntityRepository<PfAmazonVcsEntity> {
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonVcsEntity</c>.
		/// </Summary>
		public PfAmazonVcsRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonVcsEntity</c>.
		/// </Summary>
		public PfAmazonVcsRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonVcsEntity</c>.
		/// </Summary>
		public PfAmazonVcsRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>PfAmazonVcsEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(long messageIdId) where T : PfAmazonVcsEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[pf_amazon_vcs] WHERE [kMessageId]=@messageIdId", new IDbDataParameter[] {
        			new SqlParameter("@messageIdId", SqlDbType.BigInt) {Value = messageIdId},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>PfAmazonVcsEntity</c></summary>
		[DebuggerNonUserCode]
		public PfAmazonVcsEntity Get(long messageIdId) {
			return Get<PfAmazonVcsEntity>(messageIdId);
		}
	} // EOC
} // EON
