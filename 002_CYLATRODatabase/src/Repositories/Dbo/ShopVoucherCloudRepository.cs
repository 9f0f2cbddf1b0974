/*
 * Adds a lookup by ShopKey on top of the generated repository.
 */
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Keys;

namespace CYLATRO.Database.Repositories.Dbo
{
	public class ShopVoucherCloudRepository : ShopVoucherCloudRepositoryBase
	{
		public ShopVoucherCloudRepository(DbConnectionFactory factory) : base(factory)
		{
		}

		public ShopVoucherCloudRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public ShopVoucherCloudRepository(IDatabaseConnection connection) : base(connection)
		{
		}
		
		public ShopVoucherCloudEntity FindByShopKey(ShopKey shopKey)
		{
			// A null or new key returns null without querying; otherwise the key's kShop goes into
			// the WHERE text, and the first match is returned, or null when none matches.
			return shopKey.IsNullOrNew() 
				? null 
				: GetConnection().FindAllWhere<ShopVoucherCloudEntity>($"WHERE kShop = {shopKey.kShop}").FirstOrDefault();
		}
	}
}
