/*
 * Stores the shipping rule's primary key as a ShippingRuleKey and derives Id from it, and adds a
 * kShop column exposed as both an integer and a ShopKey.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.SCX
{
	public class ShippingRuleEntity : ShippingRuleEntityBase
	{
		public override int Id
		{
			// A null key reads as Id 0; writing Id always replaces the key with a new one.
			get { return ShippingRuleKey?.kShippingRule ?? 0; }
			set { ShippingRuleKey = new ShippingRuleKey(value); }
		}

		public ShippingRuleKey ShippingRuleKey
		{
			get => _shippingRuleKey;
			set
			{
				if (Set(ref _shippingRuleKey, value))
				{
					// Id has no field of its own here, so a key change is what marks it dirty.
					MarkDirty(nameof(Id));
				}
			}
		}

		[Column("kShop")]
		public int ShopId
		{
			get => _shopId;
			set
			{
				if (Set(ref _shopId, value))
				{
					OnPropertyChanged(nameof(ShopKey));
				}
			}
		}

		public ShopKey ShopKey
		{
			get => ShopId <= 0 ? new ShopKey() : new ShopKey(ShopId);
			// A null key stores -1, and any ShopId of 0 or less reads back as an empty ShopKey.
			set => Set(x => ShopId = x, ShopId, value?.kShop ?? -1);
		}

		#region private fields

		private ShippingRuleKey _shippingRuleKey;
		private int _shopId;

		#endregion private fields
	}
}
