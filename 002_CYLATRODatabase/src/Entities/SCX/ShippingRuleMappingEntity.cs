/*
 * Backs each integer column of the mapping row (shipping rule, shop and Versandart) with a key
 * object. Each id is read from and written through its key, and a key change marks that id dirty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.SCX
{
	public class ShippingRuleMappingEntity : ShippingRuleMappingEntityBase
	{
		#region key sync

		public override int ShippingRuleId
		{
			// A null key reads as 0, and setting the id always creates a new key; ShopId and
			// VersandartId below follow the same pattern.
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
					MarkDirty(nameof(ShippingRuleId));
				}
			}
		}

		public override int ShopId
		{
			// ShopId and VersandartId together form the composite primary key. Unlike
			// ShippingRuleEntity, a null ShopKey here reads as 0 rather than being stored as -1.
			get { return ShopKey?.kShop ?? 0; }
			set { ShopKey = new ShopKey(value); }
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

		public override int VersandartId
		{
			get { return VersandartKey?.kVersandart ?? 0; }
			set { VersandartKey = new VersandartKey(value); }
		}

		public VersandartKey VersandartKey
		{
			get => _versandartKey;
			set
			{
				if (Set(ref _versandartKey, value))
				{
					MarkDirty(nameof(VersandartId));
				}
			}
		}

		#endregion key sync

		#region private fields

		private ShippingRuleKey _shippingRuleKey;
		private ShopKey _shopKey;
		private VersandartKey _versandartKey;

		#endregion private fields
	}
}
