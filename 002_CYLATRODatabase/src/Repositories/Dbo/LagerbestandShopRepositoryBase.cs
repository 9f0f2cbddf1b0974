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
	/// Repository definition for type <c>LagerbestandShopEntity</c> in schema <c>dbo</c>.
	/// <para>
	/// This class is intended to become the base for a repository in a partial class for type <c>LagerbestandShopEntity</c>.
	/// </para>
	/// </Summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class LagerbestandShopRepositoryBase : EntityRepository<LagerbestandShopEntity> {
		/// <Summary>
		/// Repository constructor for type <c>LagerbestandShopEntity</c>.
		/// </Summary>
		public LagerbestandShopRepositoryBase(DbConnectionFactory factory) : base(factory) {}
		/// <Summary>
		/// Repository constructor for type <c>LagerbestandShopEntity</c>.
		/// </Summary>
		public LagerbestandShopRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) {}
		/// <Summary>
		/// Repository constructor for type <c>LagerbestandShopEntity</c>.
		/// </Summary>
		public LagerbestandShopRepositoryBase(IDatabaseConnection connection) : base(connection) {}
		/// <Summary>Get method for dapper-repository type <c>LagerbestandShopEntity</c></summary>
		[DebuggerNonUserCode]
        protected virtual T Get<T>(int shopId, string artNr) where T : LagerbestandShopEntity, new() {
        	return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tLagerbestandShop] WHERE [kShop]=@shopId AND [cArtNr]=@artNr", new IDbDataParameter[] {
        			new SqlParameter("@shopId", SqlDbType.Int) {Value = shopId},
        			new SqlParameter("@artNr", SqlDbType.NVarChar) {Value = artNr},
        		}).FirstOrDefault();
        }
		/// <Summary>Get method for dapper-repository type <c>LagerbestandShopEntity</c></summary>
		[DebuggerNonUserCode]
		public LagerbestandShopEntity Get(int shopId, string artNr) {
			return Get<LagerbestandShopEntity>(shopId, artNr);
		}
	} // EOC
} // EON
