/*
 * Extends the generated shop-currency entity with ShopKey and WaehrungKey, which are computed from
 * WebShopId and WaehrungId, and with a boolean view of the default flag. The overridden id setters
 * write through the inherited Set. When Set returns true, they raise a change notification for the
 * matching key property, because that key is derived from the id and is not stored.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using CYLATRO.Data.Contracts.Keys;

    /// <summary>
    /// Die Entity zur Tabelle 'Shop-Währungen'
    /// </summary>
    public class ShopWaehrungEntity : ShopWaehrungEntityBase
    {
        /// <summary>
        /// Gibt den Schlüssel zur verknüpften Entität (zur Eigenschaft WebShopId)
        /// </summary>
        public ShopKey ShopKey
        {
            // An id of 0 is returned as a key holding -1. For example, WebShopId 0 gives
            // ShopKey(-1), and WebShopId 3 gives ShopKey(3).
            get => new ShopKey(WebShopId == 0 ? -1 : WebShopId);
            // A null key writes -1 to WebShopId, and the getter then returns ShopKey(-1) as well.
            set => Set(kShop => WebShopId = kShop, WebShopId, value?.kShop ?? -1);
        }

        /// <summary>
        /// Gibt den Schlüssel zur verknüpften Entität (zur Eigenschaft WaehrungId)
        /// </summary>
        public WaehrungKey WaehrungKey 
        {
            get => new WaehrungKey(WaehrungId == 0 ? -1 : WaehrungId);
            set => Set(kWaehrung => WaehrungId = kWaehrung, WaehrungId, value?.kWaehrung ?? -1);
        }

        /// <inheritdoc />
        public override int WebShopId
        {
            get => base.WebShopId;
            set
            {
                // The ShopKey notification follows only when Set returns true.
                if (Set(id => base.WebShopId = id, base.WebShopId, value))
                {
                    OnPropertyChanged(nameof(ShopKey));
                }
            }
        }

        /// <inheritdoc />
        public override int WaehrungId
        {
            get => base.WaehrungId;
            set
            {
                if (Set(id => base.WaehrungId = id, base.WaehrungId, value))
                {
                    OnPropertyChanged(nameof(WaehrungKey));
                }
            }
        }

        public bool IstStandard 
        { 
            // A null Standard boxes to null and reads as false, and any non-zero value reads as
            // true. Setting the property stores 1 for true and 0 for false.
            get => Convert.ToBoolean(Standard); 
            set => Set(isDefault => Standard = isDefault, Standard, Convert.ToByte(value)); 
        }
    }
}
