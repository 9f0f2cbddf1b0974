/*
 * Keeps the shop id inside a ShopKey: ShopId reads from the key, writing it builds a new key, and
 * a changed key marks ShopId dirty.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Entities.Dbo
{
	public class ShopVoucherCloudEntity : ShopVoucherCloudEntityBase
	{
		private ShopKey _shopKey;

		public override int ShopId 
		{ 
			// With no key set, ShopId reads as 0.
			get => ShopKey?.kShop ?? default; 
			set => ShopKey = new ShopKey(value); 
		}

		public ShopKey ShopKey
		{
			get => _shopKey;
			set
			{
				if (Set(ref _shopKey, value))
				{
					MarkDirty(nameof(ShopId));
				}
			}
		}

		/// <summary>
		/// Copies the key too, as ShopId is held in it.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			base.CopyTo(item);
			// The base copy fills only _shopId, which this class never reads, so setting ShopId
			// rebuilds the target's key.
			if (item is ShopVoucherCloudEntityBase entity)
				entity.ShopId = ShopId;
		}
	}
}
