/*
 * Extends the generated shop-language entity with typed key objects and a boolean view of the
 * default flag. ShopKey and SpracheKey are computed from WebShopId and SpracheId rather than
 * stored. The overridden id setters therefore raise a change notification for the matching key
 * property whenever Set returns true.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using CYLATRO.Data.Contracts.Keys;

    /// <summary>
    /// Die Entity zur Tabelle 'Shop-Sprachen'
    /// </summary>
    public class ShopSpracheEntity : ShopSpracheEntityBase
    {
        /// <summary>
        /// Gibt den Schlüssel zur verknüpften Entität (zur Eigenschaft WebShopId)
        /// </summary>        
        public ShopKey ShopKey
        {
            // An unset id of 0 is returned as a key holding -1. For example, WebShopId 0 gives
            // ShopKey(-1), and WebShopId 7 gives ShopKey(7).
            get => new ShopKey(WebShopId == 0 ? -1 : WebShopId);
            // Assigning null writes -1 to WebShopId, and the getter then returns ShopKey(-1).
            set => Set(kShop => WebShopId = kShop, WebShopId, value?.kShop ?? -1);
        }

        /// <summary>
        /// Gibt den Schlüssel zur verknüpften Entität (zur Eigenschaft SpracheId)
        /// </summary>
        public SpracheKey SpracheKey 
        {
            get => new SpracheKey(SpracheId == 0 ? -1 : SpracheId);
            set => Set(kShop => SpracheId = kShop, SpracheId, value?.kSprache ?? -1);
        }

        /// <inheritdoc />
        public override int SpracheId
        {
            get => base.SpracheId;
            set
            {
                // The notification for SpracheKey is raised only when Set returns true, because
                // that key is derived from this id.
                if (Set(id => base.SpracheId = id, base.SpracheId, value))
                {
                    OnPropertyChanged(nameof(SpracheKey));
                }
            }
        }

        /// <inheritdoc />
        public override int WebShopId
        {
            get => base.WebShopId;
            set
            {
                if (Set(id => base.WebShopId = id, base.WebShopId, value))
                {
                    OnPropertyChanged(nameof(ShopKey));
                }
            }
        }

        public bool IstStandard
        {
            // Standard is a byte?, so it is boxed for the object overload. A null Standard gives
            // false, and any non-zero value such as 1 or 2 gives true. The setter stores 1 for
            // true and 0 for false.
            get => Convert.ToBoolean(Standard);
            set => Set(isDefault => Standard = isDefault, Standard, Convert.ToByte(value));
        }
    }
}
