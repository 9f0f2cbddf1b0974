using System;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Contains overrided behaviours and function of the <see cref="ShopScxEntityBase"/>.
    /// </summary>
    public class ShopScxEntity : ShopScxEntityBase
    {
        /// <summary>
        /// The keys are the real backing store here; ShopId and VersandartId are computed from them
        /// rather than from the base fields.
        /// </summary>
        private ShopKey _shopKey;
        private VersandartKey _versandartKey;

        /// <summary>
        /// Gets or sets the key that identifies the shop.
        /// </summary>
        public ShopKey ShopKey
        {
            get => _shopKey;
            set
            {
                if (Set(ref _shopKey, value))
                {
                    // The base field is never written, so ShopId is marked dirty by hand so that
                    // persistence picks up the change.
                    MarkDirty(nameof(ShopId));
                }
            }
        }

        /// <inheritdoc />
        public override Int32 ShopId
        {
            // A null ShopKey reads as 0.
            get => ShopKey?.kShop ?? 0;
            // Even 0 produces a non-null key, so setting ShopId always replaces the key object.
            set => ShopKey = new ShopKey(value);
        }

        /// <summary>
        /// Gets or sets the key that identifies the shipping method.
        /// </summary>
        public VersandartKey VersandartKey
        {
            get => _versandartKey;
            set
            {
                if (Set(ref _versandartKey, value))
                {
                    // The column property is marked dirty because its value now comes from the
                    // key.
                    MarkDirty(nameof(VersandartId));
                }
            }
        }

        /// <inheritdoc />
        public override Int32? VersandartId
        {
            // A null or new key maps to null, so an unsaved shipping method is never written as an
            // id.
            get => VersandartKey.IsNullOrNew() ? null : (int?)VersandartKey.kVersandart;
            // A null id clears the key; any other value wraps it in a new key.
            set => VersandartKey = value == null ? null : new VersandartKey(value.Value);
        }

        /// <summary>
        /// Copies the keys too, as ShopId and VersandartId are held in them.
        /// </summary>
        protected override void CopyTo(ShopScxEntityBase entity)
        {
            base.CopyTo(entity);
            entity.ShopId = ShopId;
            entity.VersandartId = VersandartId;
        }
    }
}
