using System;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Domain.Base;
using CYLATRO.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Contains overrided behaviours and function of the <see cref="ShopKundenGruppeEntityBase"/>.
    /// </summary>
    public class ShopKundenGruppeEntity : ShopKundenGruppeEntityBase
    {
        /// <summary>
        /// Gets or sets the key of the customer group, or null if none is set.
        /// </summary>
        public KundenGruppeKey KundenGruppeKey
        {
            // Zero or a negative id means no customer group, so the getter returns null; setting
            // null writes 0 back.
            get => KundenGruppeId > 0 ? new KundenGruppeKey(KundenGruppeId) : null;
            set => Set(kKundenGruppe => KundenGruppeId = kKundenGruppe, KundenGruppeId, value?.kKundenGruppe ?? 0);
        }

        /// <summary>
        /// Gets or sets the key of the shop; -1 stands for all shops.
        /// </summary>
        public ShopKey ShopKey
        {
            // A stored 0 is reported as -1, the all-shops key, so 0 and -1 in kWebShop both read
            // back as all shops.
            get => new ShopKey(WebShopId == 0 ? -1 : WebShopId);
            // Setting null stores -1, not 0; after a round trip the column may therefore hold
            // either value for all shops.
            set => Set(kShop => WebShopId = kShop, WebShopId, value?.kShop ?? -1);
        }

        /// <inheritdoc />
        public override Int32 KundenGruppeId
        {
            get => base.KundenGruppeId;
            set
            {
                // ShopKey and KundenGruppeKey are derived from the id, so their change events are
                // raised only when the id actually changes.
                if (Set(id => base.KundenGruppeId = id, base.KundenGruppeId, value))
                {
                    OnPropertyChanged(nameof(KundenGruppeKey));
                }
            }
        }

        /// <inheritdoc />
        public override Int32 WebShopId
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

        /// <summary>
        /// True if entity is standard group.
        /// </summary>
        public Boolean IstStandard
        {
            // Only a stored value of 1 counts as standard; null, 0 and any other value read as
            // false.
            get => Standard.GetValueOrDefault() == 1;
            // Writing the flag always stores 0 or 1, never null, so a null column becomes 0 after
            // the first assignment.
            set => Standard = (Byte)((value == true) ? 1 : 0);
        }
    }
}
