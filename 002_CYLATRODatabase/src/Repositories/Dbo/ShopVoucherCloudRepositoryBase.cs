/*
 * Generated base repository for tShopVoucherCloud: the constructors pass the connection source on
 * to EntityRepository, and Get reads one row by shop id.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Repositories.Dbo
{
	public class ShopVoucherCloudRepositoryBase : EntityRepository<ShopVoucherCloudEntity>
	{
		public ShopVoucherCloudRepositoryBase(DbConnectionFactory factory) : base(factory)
		{
		}

		public ShopVoucherCloudRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public ShopVoucherCloudRepositoryBase(IDatabaseConnection connection) : base(connection)
		{
		}
		protected T Get<T>(int shopId) where T : ShopVoucherCloudEntity, new()
		{
			// Binds the id as an int parameter; columns with no matching property are ignored, and
			// when no row matches, FirstOrDefault gives null.
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tShopVoucherCloud] WHERE [kShop]=@shopId", MissingPropertiesAction.Ignore, 
								MultipleResultSetsOption.Single, 
								new SqlParameter("@shopId", SqlDbType.Int) { Value = shopId }).FirstOrDefault();
		}
		/// <summary>
		/// Non-generic shortcut for callers that need the plain entity.
		/// </summary>
		public ShopVoucherCloudEntity Get(int shopId) => Get<ShopVoucherCloudEntity>(shopId);
	}
}
