namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;
    using System;

    /// <summary>
    /// Order cost row whose id columns are kept as typed keys; the int id properties only read and
    /// write those keys, so the base fields stay unused for them.
    /// </summary>
    public class AuftragkostenEntity : AuftragkostenEntityBase
    {
        private AuftragkostenKey _auftragkostenKey;
        public AuftragkostenKey AuftragkostenKey
        {
            get { return _auftragkostenKey; }
            // Raises a change on Id as well, so a new key counts as an edit of the mapped key
            // column.
            set { if (Set(ref _auftragkostenKey, value)) MarkDirty(nameof(Id)); }
        }

        /// <summary>
        /// Gets or sets the auftrag key.
        /// Attribute [Verkauf.Auftrag] Auftrag [kAuftrag]
        /// </summary>
        /// <value>
        /// The auftrag key.
        /// </value>
        private VerkaufAuftragKey _auftragKey;
        public VerkaufAuftragKey AuftragKey
        {
            get { return _auftragKey; }
            set { if (Set(ref _auftragKey, value)) MarkDirty(nameof(AuftragId)); }
        }

        private VerkaufAuftragPositionKey _auftragPositionKey;
        public VerkaufAuftragPositionKey AuftragPositionKey
        {
            get { return _auftragPositionKey; }
            set { if (Set(ref _auftragPositionKey, value)) MarkDirty(nameof(AuftragPositionId)); }
        }

        /// <inheritsdoc/>
        public override int Id
        {
            // Throws when no key has been set yet, because the key is dereferenced without a null
            // check.
            get { return AuftragkostenKey.kAuftragkosten; }
            set { AuftragkostenKey = new AuftragkostenKey(value); }
        }

        /// <inheritsdoc/>
        public override int AuftragId
        {
            get { return AuftragKey.kAuftrag; }
            set { AuftragKey = new VerkaufAuftragKey(value); }
        }

        /// <inheritsdoc/>
        public override int? AuftragPositionId
        {
            // Null key gives a null position id, so costs without a position map to a NULL column.
            get { return AuftragPositionKey?.kAuftragPosition; }
            set { AuftragPositionKey = value.HasValue ? new VerkaufAuftragPositionKey(value.Value) : null; }
        }

        public Auftragkostentyp Auftragkostentyp
        {
            // Plain cast of the stored tinyint; values not defined in the enum pass through
            // unchecked.
            get { return (Auftragkostentyp)Kostentyp; }
        }

        /// <summary>
        /// Copies the keys too, as the ids are held in them. An id whose key is not set can't be
        /// read, so the copy gets no key for it either.
        /// </summary>
        protected override void CopyTo(AuftragkostenEntityBase entity)
        {
            base.CopyTo(entity);
            if (AuftragkostenKey != null)
                entity.Id = Id;
            if (AuftragKey != null)
                entity.AuftragId = AuftragId;
            entity.AuftragPositionId = AuftragPositionId;
        }
    }
}
