/*
 * Maps one row of dbo.tShopVoucherCloud, keyed by kShop and holding a shop's access token; both
 * properties are virtual, so a subclass can change where the shop id lives.
 */
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Entities.Dbo
{
	[Table("tShopVoucherCloud", Schema = "dbo")]
	public class ShopVoucherCloudEntityBase : EntityBase 
	{
		
		protected int _shopId;
		[Key]
		[Column("kShop", TypeName = "int")]
		public virtual int ShopId
		{
			get => Get(_shopId);
			set => Set(ref _shopId, value);
		}
		
		protected string _accessToken;
		[Column("cAccessToken", TypeName = "nvarchar")]
		public virtual string AccessToken
		{
			get => Get(_accessToken);
			set => Set(ref _accessToken, value);
		}
		
		/// <inheritdoc />
		protected override void CopyTo(EntityBase item)
		{
			if (item is ShopVoucherCloudEntityBase c)
			{
				// Writes the fields directly rather than through the setters, so a subclass that
				// keeps the id elsewhere must copy it itself.
				c._shopId = _shopId;
				c._accessToken = _accessToken;
			}
		}
		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_tShopVoucherCloud = new PrimaryKeyConstraint("PK_tShopVoucherCloud", "kShop");
		}
	}
}
