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
	/// Repository definition for type <c>PfAmazonUmlagerungVersendetPosVersandEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>PfAmazonUmlagerungVersendetPosVersandEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class PfAmazonUmlagerungVersendetPosVersandRepositoryBase : EntityRepository<PfAmazonUmlagerungVersendetPosVersandEntity> {
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonUmlagerungVersendetPosVersandEntity</c>.
		/// </Summary>
		public PfAmazonUmlagerungVersendetPosVersandRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonUmlagerungVersendetPosVersandEntity</c>.
		/// </Summary>
		public PfAmazonUmlagerungVersendetPosVersandRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>PfAmazonUmlagerungVersendetPosVersandEntity</c>.
		/// </Summary>
		public PfAmazonUmlagerungVersendetPosVersandRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>PfAmazonUmlagerungVersendetPosVersandEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int amazonUmlagerungVersendetPosVersandId) where T : PfAmazonUmlagerungVersendetPosVersandEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[pf_amazon_umlagerung_versendet_pos_versand] WHERE [kAmazonUmlagerungVersendetPosVersand]=@amazonUmlagerungVersendetPosVersandId", new IDbDataParameter[] {
        			new SqlParameter("@amazonUmlagerungVersendetPosVersandId", SqlDbType.Int) {Value = amazonUmlagerungVersendetPosVersandId},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>PfAmazonUmlagerungVersendetPosVersandEntity</c></summary>
		[DebuggerNonUserCode]
		public PfAmazonUmlagerungVersendetPosVersandEntity Get(int amazonUmlagerungVersendetPosVersandId) {
			return Get<PfAmazonUmlagerungVersendetPosVersandEntity>(amazonUmlagerungVersendetPosVersandId);
		}
	} // EOC
} // EON
