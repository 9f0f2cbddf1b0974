/*
 * Wraps the composite key columns of an attribute-to-shop row in typed key objects, and keeps each
 * key property paired with its int override so that a change on either side also raises
 * notification for the key view.
 */
namespace CYLATRO.Database.Entities.Dbo
{
	using CYLATRO.Data.Contracts.Keys;

	/// <summary>
	/// Represents the entity <see cref="AttributShopEntity"/>.
	/// </summary>
	public partial class AttributShopEntity : AttributShopEntityBase
    {
        #region Properties

        public AttributKey AttributKey
        {
            get => new AttributKey(AttributId);
            // A null key writes 0 as the attribute id.
            set => Set(x => AttributId = x, this.AttributId, value?.kAttribut ?? 0);
        }

        /// <inheritdoc />
        public override int AttributId
        { 
            get => base.AttributId;
            set
            {
                // The key notification fires only when Set returns true, which it reports on a
                // changed value.
                if (Set(id => base.AttributId = id, base.AttributId, value))
                {
                    OnPropertyChanged(nameof(AttributKey));
                }
            }
        }

        public ShopKey ShopKey
        {
	        // A shop id of 0 builds ShopKey(-1); for example ShopId 5 gives ShopKey(5). The setter
	        // writes kShop as given, and a null key writes 0.
	        get => new ShopKey(ShopId == 0 ? -1 : ShopId);
	        set => Set(x => this.ShopId = x, this.ShopId, value?.kShop ?? 0);
        }
        
        
        /// <inheritdoc />
        public override int ShopId
        { 
	        get => base.ShopId;
	        set
	        {
		        if (Set(id => base.ShopId = id, base.ShopId, value))
		        {
			        OnPropertyChanged(nameof(ShopKey));
		        }
	        }
        }

        #endregion /Properties
	}
}
