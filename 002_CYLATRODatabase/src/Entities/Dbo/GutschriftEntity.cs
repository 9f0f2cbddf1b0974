/*
 * Extends the generated Gutschrift entity so that its id and foreign key columns are held as typed
 * key objects instead of plain integers. Each overridden id property reads through its key and
 * writes by building a new key. Each key setter marks the matching id property dirty, so change
 * tracking keeps using the column property names. The byte columns Erweitert, StornoTyp and
 * GutschriftStatus are also exposed as bool? and enum views.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics.CodeAnalysis;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;
    
    
    /// <summary>
    /// ENTITY CLASS (Required since this class contains manually inserted code.)
    /// Changes in this class are preserved when the code is rebuilt.
    /// </summary>
    /// <seealso cref="CYLATRO.Database.Entities.Dbo.GutschriftEntityBase" />
    public class GutschriftEntity : GutschriftEntityBase
    {
        #region Erweitert

        public bool? IstErweitert
        {
            // Null stays null, and only the byte 1 reads as true, so a stored 2 reads as false.
            get => Erweitert is null ? (bool?)null : Erweitert == 1;
            // True is written as 1 and false as 0, so reading back gives the same value.
            set => Erweitert = value is null ? (byte?)null : (byte)(value == true ? 1 : 0);
        }

        #endregion

        #region PrimaryKey

        private Data.Contracts.Keys.GutschriftKey _gutschriftKey;
        /// <summary>
        /// The key objects are the real storage for Id and the foreign key ids; the overrides below
        /// just wrap and unwrap them.
        /// </summary>
        public Data.Contracts.Keys.GutschriftKey GutschriftKey
        {
            get => this._gutschriftKey;
            // MarkDirty runs only when Set reports a change, and it names Id rather than the key
            // property, so the dirty state is recorded under the mapped column property.
            set { if (Set(ref this._gutschriftKey, value)) MarkDirty(nameof(Id)); }
        }

        private Data.Contracts.Keys.RechnungKey _rechnungKey;
        public Data.Contracts.Keys.RechnungKey RechnungKey
        {
            get => this._rechnungKey;
            set { if (Set(ref this._rechnungKey, value)) MarkDirty(nameof(RechnungId)); }
        }

        private Data.Contracts.Keys.KundeKey _kundeKey;
        public Data.Contracts.Keys.KundeKey KundeKey
        {
            get => this._kundeKey;
            set { if (Set(ref this._kundeKey, value)) MarkDirty(nameof(KundeId)); }
        }

        private Data.Contracts.Keys.FirmaKey _firmaKey;
        public Data.Contracts.Keys.FirmaKey FirmaKey
        {
            get => this._firmaKey;
            set { if (Set(ref this._firmaKey, value)) MarkDirty(nameof(FirmaId)); }
        }

        private Data.Contracts.Keys.SpracheKey _spracheKey;
        public Data.Contracts.Keys.SpracheKey SpracheKey
        {
            get => this._spracheKey;
            set { if (Set(ref this._spracheKey, value)) MarkDirty(nameof(SpracheId)); }
        }

        private Data.Contracts.Keys.BenutzerKey _benutzerKey;
        public Data.Contracts.Keys.BenutzerKey BenutzerKey
        {
            get => this._benutzerKey;
            set { if (Set(ref this._benutzerKey, value)) MarkDirty(nameof(BenutzerId)); }
        }

        private Data.Contracts.Keys.RechnungsAdresseKey _rechnungsAdresseKey;
        public Data.Contracts.Keys.RechnungsAdresseKey RechnungsAdresseKey
        {
            get => this._rechnungsAdresseKey;
            set { if (Set(ref this._rechnungsAdresseKey, value)) MarkDirty(nameof(RechnungsAdresseId)); }
        }

        private Data.Contracts.Keys.PlattformKey _plattformKey;
        public Data.Contracts.Keys.PlattformKey PlattformKey
        {
            get => this._plattformKey;
            set { if (Set(ref this._plattformKey, value)) MarkDirty(nameof(PlattformId)); }
        }

        #endregion

        #region VirtualProperties

        /// <summary>
        /// Setting Id, for example to 5, builds GutschriftKey(5) and assigns it through the key
        /// setter, which marks Id dirty when the key changes.
        /// </summary>
        public override int Id { get => this.GutschriftKey.kGutschrift; set => this.GutschriftKey = new GutschriftKey(value); }
        /// <summary>
        /// Null clears the key, and the getter then yields null through the null-conditional
        /// access; any other value is wrapped in a new key.
        /// </summary>
        public override int? RechnungId { get => this.RechnungKey?.kRechnung; set => this.RechnungKey = value == null ? null : new RechnungKey(value.Value); }
        public override int? KundeId { get => this.KundeKey?.kKunde; set => this.KundeKey = value == null ? null : new KundeKey(value.Value); }
        public override int? FirmaId { get => this.FirmaKey?.kFirma; set => this.FirmaKey = value == null ? null : new FirmaKey(value.Value); }
        public override int? SpracheId { get => this.SpracheKey?.kSprache; set => this.SpracheKey = value == null ? null : new SpracheKey(value.Value); }
        public override int? BenutzerId { get => this.BenutzerKey?.kBenutzer; set => this.BenutzerKey = value == null ? null : new BenutzerKey(value.Value); }
        public override int? RechnungsAdresseId { get => this.RechnungsAdresseKey?.kRechnungsAdresse; set => this.RechnungsAdresseKey = value == null ? null : new RechnungsAdresseKey(value.Value); }
        public override int? PlattformId { get => this.PlattformKey?.kPlattform; set => this.PlattformKey = value == null ? null : new PlattformKey(value.Value); }
        /// <summary>
        /// Plain casts in both directions with no range check, so a stored byte with no matching
        /// enum member comes back as an unnamed enum value.
        /// </summary>
        public GutschriftStornoTyp GutschriftStornoTyp { get => (GutschriftStornoTyp)this.StornoTyp; set => StornoTyp = (byte)value; }
        /// <summary>
        /// Read-only, so a status change must go through the base GutschriftStatus property.
        /// </summary>
        public GutschriftStatus GutschriftValideStatus => (GutschriftStatus)GutschriftStatus;

        #endregion

        #region PublicConstructors

        public GutschriftEntity()
        {

        }

        #endregion

        /// <summary>
        /// Copies the keys too, as Id and the foreign key ids are held in them. Without a
        /// GutschriftKey, Id can't be read, so the copy gets none either.
        /// </summary>
        protected override void CopyTo(GutschriftEntityBase entity)
        {
            // The base columns are copied first, then the ids are assigned through the virtual
            // setters. On a GutschriftEntity target, each assignment builds a new key, so the copy
            // never shares a key instance with the source.
            base.CopyTo(entity);
            if (GutschriftKey != null)
                entity.Id = Id;
            // A null source id is copied as null, which clears the matching key on the target.
            entity.RechnungId = RechnungId;
            entity.KundeId = KundeId;
            entity.FirmaId = FirmaId;
            entity.SpracheId = SpracheId;
            entity.BenutzerId = BenutzerId;
            entity.RechnungsAdresseId = RechnungsAdresseId;
            entity.PlattformId = PlattformId;
        }
    }
}
