/*
 * Backs the primary-key and foreign-key ids of the generated VoucherEinloesungen base with typed
 * key objects, so the overridden int properties read from and write to those keys. Each key setter
 * calls Set and, when that reports a change, marks the matching id name dirty. Id setters build a
 * new key from the value. Id getters unwrap the key, giving 0 for a missing required id and null
 * for a missing optional one. CopyTo must therefore copy through the id properties as well.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    public class VoucherEinloesungenEntity : VoucherEinloesungenEntityBase
    {
        private VoucherEinloesungenKey _voucherEinloesungenKey;
        public VoucherEinloesungenKey VoucherEinloesungenKey
        {
            get => _voucherEinloesungenKey;
            set
            {
                if (Set(ref _voucherEinloesungenKey, value))
                {
                    // Id has no field of its own in this class, so its dirty state is raised here
                    // by name.
                    this.MarkDirty(nameof(Id));
                }
            }
        }

        public override int Id
        {
            // With no key set, Id reads 0. Writing 0 still creates a key holding 0 instead of
            // clearing it, unlike the nullable ids below.
            get => VoucherEinloesungenKey?.kVoucherEinloesungen ?? 0;
            set => VoucherEinloesungenKey = new VoucherEinloesungenKey(value);
        }

        private VerkaufAuftragKey _auftragKey;
        public VerkaufAuftragKey AuftragKey
        {
            get => _auftragKey;
            set
            {
                if (Set(ref _auftragKey, value))
                {
                    this.MarkDirty(nameof(AuftragId));
                }
            }
        }

        public override int AuftragId
        {
            // Reads the field directly, and a null key gives 0.
            get => _auftragKey?.kAuftrag ?? 0;
            set => AuftragKey = new VerkaufAuftragKey(value);
        }

        private VerkaufAuftragPositionKey _auftragPositionKey;

        public VerkaufAuftragPositionKey AuftragPositionKey
        {
            get => _auftragPositionKey;
            set
            {
                if (Set(ref _auftragPositionKey, value))
                {
                    this.MarkDirty(nameof(AuftragPositionId));
                }
            }
        }

        public override int? AuftragPositionId
        {
            // A key for which IsNullOrNew is true reads as null, not as its kAuftragPosition.
            get => this.AuftragPositionKey.IsNullOrNew() ? null : (int?)AuftragPositionKey.kAuftragPosition;
            // Null clears the key. A value such as 42 becomes new VerkaufAuftragPositionKey(42),
            // and the key setter then flags AuftragPositionId dirty if Set reports a change.
            set => this.AuftragPositionKey = value.HasValue ? new VerkaufAuftragPositionKey(value.Value) : null;
        }

        private ZahlungKey _zahlungKey;

        public ZahlungKey ZahlungKey
        {
            get => _zahlungKey;
            set
            {
                if (Set(ref _zahlungKey, value))
                {
                    this.MarkDirty(nameof(ZahlungId));
                }
            }
        }

        public override int? ZahlungId
        {
            get => this.ZahlungKey.IsNullOrNew() ? null : (int?)ZahlungKey.kZahlung;
            set => this.ZahlungKey = value.HasValue ? new ZahlungKey(value.Value) : null;
        }

        private ZahlungKey _zahlungGegenbuchungKey;

        public ZahlungKey ZahlungGegenbuchungKey
        {
            get => _zahlungGegenbuchungKey;
            set
            {
                if (Set(ref _zahlungGegenbuchungKey, value))
                {
                    this.MarkDirty(nameof(ZahlungGegenbuchungId));
                }
            }
        }

        public override int? ZahlungGegenbuchungId
        {
            // Uses the same ZahlungKey type as ZahlungId and reads its kZahlung, but keeps it in a
            // separate field so the two ids stay independent.
            get => this.ZahlungGegenbuchungKey.IsNullOrNew() ? null : (int?)ZahlungGegenbuchungKey.kZahlung;
            set => this.ZahlungGegenbuchungKey = value.HasValue ? new ZahlungKey(value.Value) : null;
        }

        private ZahlungsartKey _zahlungsartKey;
        public ZahlungsartKey ZahlungsartKey
        {
            get => _zahlungsartKey;
            set
            {
                if (Set(ref _zahlungsartKey, value))
                {
                    this.MarkDirty(nameof(ZahlungsartId));
                }
            }
        }

        public override int? ZahlungsartId
        {
            get => this.ZahlungsartKey.IsNullOrNew() ? null : (int?)ZahlungsartKey.kZahlungsart;
            set => this.ZahlungsartKey = value.HasValue ? new ZahlungsartKey(value.Value) : null;
        }

        /// <summary>
        /// Copies the keys too, as the ids are held in them.
        /// </summary>
        protected override void CopyTo(VoucherEinloesungenEntityBase entity)
        {
            // After the base copy, the ids are assigned through the overridden setters, so the
            // target gets new key objects built from these values. A source without an Id key
            // gives the target a key holding 0.
            base.CopyTo(entity);
            entity.Id = Id;
            entity.AuftragId = AuftragId;
            entity.AuftragPositionId = AuftragPositionId;
            entity.ZahlungId = ZahlungId;
            entity.ZahlungGegenbuchungId = ZahlungGegenbuchungId;
            entity.ZahlungsartId = ZahlungsartId;
        }
    }
}
