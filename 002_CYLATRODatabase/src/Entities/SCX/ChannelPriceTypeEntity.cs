/*
 * Wraps the generated SCX price-type row with typed key properties for customer group and shop. It
 * converts between key objects and the integer columns, and raises a change notification for the
 * paired key property when an id changes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.SCX 
{
    public class ChannelPriceTypeEntity : ChannelPriceTypeEntityBase
    {
        public KundenGruppeKey KundenGruppeKey
        {
            // A null KundenGruppeId fails the >= 0 test, so this returns a null key, while an id
            // of 0 still yields a key.
            get => KundenGruppeId >= 0 ? new KundenGruppeKey(KundenGruppeId.GetValueOrDefault(0)) : null;
            set => Set(x => KundenGruppeId = x, KundenGruppeId, value?.kKundenGruppe);
        }

        public ShopKey ShopKey
        {
            get => ShopId <= 0 ? new ShopKey(): new ShopKey(ShopId);
            // A null key stores -1, which the getter turns back into an empty ShopKey, as it does
            // for 0.
            set => Set(x => ShopId = x, ShopId, value?.kShop ?? -1);
        }

        public override int? KundenGruppeId
        {
            get => base.KundenGruppeId;
            set
            {
                // KundenGruppeKey is only notified when Set reports a change, so bindings on the
                // key follow the id.
                if (Set(id => base.KundenGruppeId = id, base.KundenGruppeId, value))
                {
                    OnPropertyChanged(nameof(KundenGruppeKey));
                }
            }
        }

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
    }
}
