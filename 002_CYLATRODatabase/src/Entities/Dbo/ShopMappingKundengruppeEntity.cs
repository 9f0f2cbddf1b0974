using System;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Contains overrided behaviours and function of the <see cref="ShopMappingKundengruppeEntityBase"/>.
    /// </summary>
    public class ShopMappingKundengruppeEntity : ShopMappingKundengruppeEntityBase
    {
        /// <summary>
        /// Gets or sets the key of the customer group, or null if none is set.
        /// </summary>
        public KundenGruppeKey KundenGruppeKey
        {
            // An id of 0 or less maps to a null key, and assigning a null key stores 0.
            get => KundengruppeId > 0 ? new KundenGruppeKey(KundengruppeId) : null;
            set => Set(kKundenGruppe => KundengruppeId = kKundenGruppe, KundengruppeId, value?.kKundenGruppe ?? 0);
        }

        /// <summary>
        /// Gets or sets the key of the shop; -1 stands for all shops.
        /// </summary>
        public ShopKey ShopKey
        {
            // A ShopId of 0 reads as -1, all shops, while assigning null stores -1, so both values
            // can appear in kShop.
            get => new ShopKey(ShopId == 0 ? -1 : ShopId);
            set => Set(kShop => ShopId = kShop, ShopId, value?.kShop ?? -1);
        }

        /// <inheritdoc />
        public override Int32 KundengruppeId
        {
            get => base.KundengruppeId;
            set
            {
                // Notification for the derived key fires only when Set reports an actual change.
                if (Set(id => base.KundengruppeId = id, base.KundengruppeId, value))
                {
                    OnPropertyChanged(nameof(KundenGruppeKey));
                }
            }
        }

        /// <inheritdoc />
        public override Int32 ShopId
        {
            get => base.ShopId;
            set
            {
                // ShopId is part of the composite primary key, so changing it on a tracked entity
                // changes the row's identity.
                if (Set(id => base.ShopId = id, base.ShopId, value))
                {
                    OnPropertyChanged(nameof(ShopKey));
                }
            }
        }
    }
}
