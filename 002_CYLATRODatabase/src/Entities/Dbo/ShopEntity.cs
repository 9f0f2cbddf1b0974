/*
 * Extends the generated shop entity with typed key objects over its raw id columns, so callers can
 * read and assign keys instead of bare integers or strings. Each key property reads the matching
 * id property, and its setter writes the id through the base Set helper. The overridden id
 * properties route their writes through Set too, and when Set returns true they raise a property
 * change for the matching key as well, so a bound view sees both names update. Some byte flag
 * columns are also coerced so that null reads as 0 and are exposed as booleans or an enum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;

using CYLATRO.Data.Contracts.TransferObjects.WMS;
using CYLATRO.Domain.Base;
using CYLATRO.Database.Structure;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    public class ShopEntity : ShopEntityBase
    {
        public ShopKey ShopKey
        { 
            get
            {
                // An Id of 0 is reported as -1: for example, a new shop with Id 0 yields
                // ShopKey(-1), and any other Id is passed through unchanged.
                return new ShopKey(Id == 0 ? -1 : Id);
            }
            set
            {
                // A null key stores 0, which the getter then reads back as ShopKey(-1).
                Set(kShop => Id = kShop, Id, value?.kShop ?? 0, nameof(ShopKey));
            }
        }

        public FirmaKey FirmaKey
        { 
            get
            {
                // Unlike ShopKey, a missing FirmaId gives a null key rather than a placeholder
                // key.
                if (!this.FirmaId.HasValue) {return null;}
                return new FirmaKey(this.FirmaId.Value);
            }
            set
            {
                Set(kFirma => FirmaId = kFirma, FirmaId, value?.kFirma, nameof(FirmaKey));
            }
        }

        public KategorieKey KategorieKey
        { 
            get
            {
                // This getter never returns null: a null KategorieId becomes KategorieKey(0).
                // Setting a null key, however, stores null in KategorieId.
                return new KategorieKey(this.KategorieId ?? default);
            }
            set
            {
                Set(kKategorie => KategorieId = kKategorie, KategorieId, value?.kKategorie, nameof(KategorieKey));
            }
        }

        public ShopKey AlterShopKey
        { 
            get
            {
                // As with KategorieKey, a null AlterShopId yields a key with 0 rather than null,
                // so callers cannot tell "no old shop" from id 0 by checking for null.
                return new ShopKey(this.AlterShopId ?? default);
            }
            set
            {
                Set(kAlterShop => AlterShopId = kAlterShop, AlterShopId, value?.kShop, nameof(AlterShopKey));
            }
        }

        public WarenlagerKey WarenlagerKey
        { 
            get
            {
                // WarenlagerKey, WarenlagerPlatzKey and the two return-warehouse keys below all
                // return null when their id column is null.
                if (!this.WarenlagerId.HasValue) {return null;}
                return new WarenlagerKey(this.WarenlagerId.Value);
            }
            set
            {
                Set(kWarenlager => WarenlagerId = kWarenlager, WarenlagerId, value?.kWarenlager, nameof(WarenlagerKey));
            }
        }

        public WarenLagerPlatzKey WarenlagerPlatzKey
        { 
            get
            {
                if (!this.WarenlagerPlatzId.HasValue) {return null;}
                return new WarenLagerPlatzKey(this.WarenlagerPlatzId.Value);
            }
            set
            {
                Set(kWarenLagerPlatz => WarenlagerPlatzId = kWarenLagerPlatz, WarenlagerPlatzId, value?.kWarenLagerPlatz, nameof(WarenlagerPlatzKey));
            }
        }

        public WarenlagerKey WarenlagerRetoureKey
        { 
            get
            {
                if (!this.WarenlagerRetoureId.HasValue) {return null;}
                return new WarenlagerKey(this.WarenlagerRetoureId.Value);
            }
            set
            {
                Set(kWarenlager => WarenlagerRetoureId = kWarenlager, WarenlagerRetoureId, value?.kWarenlager, nameof(WarenlagerRetoureKey));
            }
        }

        public WarenLagerPlatzKey WarenlagerRetourePlatzKey
        { 
            get
            {
                if (!this.WarenlagerRetourePlatzId.HasValue) {return null;}
                return new WarenLagerPlatzKey(this.WarenlagerRetourePlatzId.Value);
            }
            set
            {
                Set(kWarenLagerPlatz => WarenlagerRetourePlatzId = kWarenLagerPlatz, WarenlagerRetourePlatzId, value?.kWarenLagerPlatz, nameof(WarenlagerRetourePlatzKey));
            }
        }

        public DruckerKey BelegDruckerKey
        { 
            get
            {
                // The key wraps the stored printer name as it is, so a null BelegDrucker still
                // produces a DruckerKey instance.
                return new DruckerKey(this.BelegDrucker);
            }
            set
            {
                // A null key clears the printer name to null.
                Set(druckerName => BelegDrucker = druckerName, BelegDrucker, value?.DruckerName, nameof(BelegDruckerKey));
            }
        }

        public DruckerKey GutscheinDruckerKey
        { 
            get
            {
                // Built the same way as BelegDruckerKey, from the raw GutscheinDrucker name.
                return new DruckerKey(this.GutscheinDrucker);
            }
            set
            {
                Set(druckerName => GutscheinDrucker = druckerName, GutscheinDrucker, value?.DruckerName, nameof(GutscheinDruckerKey));
            }
        }

        #region Overrides

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>kShop</b>.<br />
        /// Datenbanktabelle: <b>tShop</b>.
        /// </summary>

        public override Int32 Id
        { 
            get
            {
                return base.Id;
            }
            set
            {
                // The base property is passed to Set as a lambda, so the stored value is written
                // only by Set; ShopKey is announced only when Set returns true.
                if (Set(id => base.Id = id, base.Id, value, "Id"))
                {
                    OnPropertyChanged(nameof(ShopKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>kFirma</b>.<br />
        /// Datenbanktabelle: <b>tShop</b>.
        /// </summary>

        public override Int32? FirmaId
        { 
            get
            {
                return base.FirmaId;
            }
            set
            {
                if (Set(id => base.FirmaId = id, base.FirmaId, value, "FirmaId"))
                {
                    OnPropertyChanged(nameof(FirmaKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>kKategorie</b>.<br />
        /// Datenbanktabelle: <b>tShop</b>.
        /// </summary>

        public override Int32? KategorieId
        { 
            get
            {
                // The default literal converts to int here, so a null stored KategorieId is read
                // as 0.
                return base.KategorieId ?? default;
            }
            set
            {
                if (Set(id => base.KategorieId = id, base.KategorieId, value, "KategorieId"))
                {
                    OnPropertyChanged(nameof(KategorieKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>kAlterShop</b>.<br />
        /// Datenbanktabelle: <b>tShop</b>.
        /// </summary>

        public override Int32? AlterShopId
        { 
            get
            {
                return base.AlterShopId;
            }
            set
            {
                if (Set(id => base.AlterShopId = id, base.AlterShopId, value, "AlterShopId"))
                {
                    OnPropertyChanged(nameof(AlterShopKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>kWarenlager</b>.<br />
        /// Datenbanktabelle: <b>tShop</b>.
        /// </summary>

        public override Int32? WarenlagerId
        { 
            get
            {
                return base.WarenlagerId;
            }
            set
            {
                if (Set(id => base.WarenlagerId = id, base.WarenlagerId, value, "WarenlagerId"))
                {
                    OnPropertyChanged(nameof(WarenlagerKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>kWarenlagerRetourePlatz</b>.<br />
        /// Datenbanktabelle: <b>tShop</b>.
        /// </summary>

        public override Int32? WarenlagerRetourePlatzId
        { 
            get
            {
                return base.WarenlagerRetourePlatzId;
            }
            set
            {
                if (Set(id => base.WarenlagerRetourePlatzId = id, base.WarenlagerRetourePlatzId, value, "WarenlagerRetourePlatzId"))
                {
                    OnPropertyChanged(nameof(WarenlagerRetourePlatzKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>kWarenlagerRetoure</b>.<br />
        /// Datenbanktabelle: <b>tShop</b>.
        /// </summary>

        public override Int32? WarenlagerRetoureId
        { 
            get
            {
                return base.WarenlagerRetoureId;
            }
            set
            {
                if (Set(id => base.WarenlagerRetoureId = id, base.WarenlagerRetoureId, value, "WarenlagerRetoureId"))
                {
                    OnPropertyChanged(nameof(WarenlagerRetoureKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Datenbankspalte <b>cBelegDrucker</b>.<br />
        /// Datenbanktabelle: <b>tShop</b>.
        /// </summary>

        public override String BelegDrucker
        { 
            get
            {
                return base.BelegDrucker;
            }
            set
            {
                if (Set(id => base.BelegDrucker = id, base.BelegDrucker, value, "BelegDrucker"))
                {
                    OnPropertyChanged(nameof(BelegDruckerKey));
                }
            }
        }
        #endregion

        #region Types

        /// <summary>
        /// Each member has an explicit number because the value is stored as a number; changing a
        /// number changes what stored rows mean.
        /// </summary>
        public enum ShopTyp
        {
            Wawi               = 0,
            Connector          = 1,
            B2BNetzwerk        = 2,
            Unicorn            = 3,
            CylatroPos             = 4,
            BI                 = 5,
            SCX                = 6,
            VoucherCloud       = 7,
        }

        #endregion
        public WarenlagerPlatzTyp? WarenlagerPlatzTyp
        {
            // The stored byte is cast straight to the enum, so a byte with no matching member
            // still comes back as an unnamed enum value, and null stays null.
            get { return (WarenlagerPlatzTyp?)WarenlagerPlatztyp; }
            // A null value stores null; any other value is stored as the enum's byte value.
            set { WarenlagerPlatztyp = ((WarenlagerPlatzTyp?)value)==null? (byte?)null: (byte?)(WarenlagerPlatzTyp)value; }
        }
        public bool IstGesperrt
        {
            // Any nonzero byte reads as true. Because the Gesperrt getter maps null to 0, a
            // missing value reads as false.
            get => Convert.ToBoolean(Gesperrt);
            // true is written as 1 and false as 0. The write goes through the Gesperrt override,
            // which raises its own IstGesperrt change when the byte changes.
            set => Set(isGesperrt => Gesperrt = isGesperrt, Gesperrt, Convert.ToByte(value), nameof(IstGesperrt));
        }
        public bool UseShopOrderNumber
        {
            // Reads ShopAuftragsNr the same way: nonzero means true, and null, which the override
            // turns into 0, means false.
            get => Convert.ToBoolean(ShopAuftragsNr);
            // Writes 1 or 0 into ShopAuftragsNr. That override raises no change for
            // UseShopOrderNumber itself; the notification comes only from this Set call.
            set => Set(useShopOrderNumber => ShopAuftragsNr = useShopOrderNumber, ShopAuftragsNr, Convert.ToByte(value), nameof(UseShopOrderNumber));
        }

        public override Byte? Gesperrt
        {
            // The default literal converts to byte here, so a null column reads as 0 instead of
            // null.
            get => base.Gesperrt ?? default;
            set
            {
                // The old value is read through this override, so a stored null is compared as 0.
                // A null being assigned is stored as 0, so setting null over a null column is a
                // no-op.
                if (Set(gesperrt => base.Gesperrt = gesperrt, Gesperrt, value ?? default, "Gesperrt"))
                {
                    OnPropertyChanged(nameof(IstGesperrt));
                }
            }
        }

        public override byte? HttpPut
        {
            get => base.HttpPut ?? default;
            // The same null-to-0 coercion as Gesperrt applies on both read and write, but no
            // dependent property is raised.
            set => Set(put => base.HttpPut = put, HttpPut, value ?? default, nameof(HttpPut));
        }

        public override byte? Angebot
        {
            get => base.Angebot ?? default;
            // Angebot follows the same pattern: null is stored and read as 0.
            set => Set(offer => base.Angebot = offer, Angebot, value ?? default, nameof(Angebot));
        }

        public override byte? ShopAuftragsNr
        {
            get => base.ShopAuftragsNr ?? default;
            // Null is coerced to 0 here as well. This keeps UseShopOrderNumber from seeing null,
            // though Convert.ToBoolean would map null to false anyway.
            set => Set(order => base.ShopAuftragsNr = order, ShopAuftragsNr, value ?? default, nameof(ShopAuftragsNr));
        }
    }
}
