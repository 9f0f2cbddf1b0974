using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Rechnungskorrekturposition.
    /// </summary>
    public class GutschriftPosEntity : GutschriftPosEntityBase
    {
        /// <summary>
        /// Schlüssel.
        /// </summary>
        private GutschriftPosKey _gutschriftPosKey;

        /// <summary>
        /// Artikelschlüssel.
        /// </summary>
        private ArtikelKey _artikelKey;

        /// <summary>
        /// Rechnungskorrekturschlüssel.
        /// </summary>
        private GutschriftKey _gutschriftKey;

        /// <summary>
        /// Kundenrechnung - Position Schlüssel.
        /// </summary>
        private VerkaufAuftragPositionKey _auftragPositionKey;

        /// <summary>
        /// Übergeordnete Rechnungskorrekturposition Schlüssel.
        /// </summary>
        private GutschriftPosKey _gutschriftStuecklistePosKey;

        /// <summary>
        /// Rechnungsposition Schlüssel.
        /// </summary>
        private RechnungPositionKey _rechnungPositionKey;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="GutschriftPosEntity"/> Klasse.
        /// </summary>
        public GutschriftPosEntity()
        {
            // New positions reduce both order and delivery quantities by default and book no
            // discount counter entry. These defaults apply only here, not to instances built by
            // the base type.
            this.ReduziereAuftragsmenge = true;
            this.ReduziereLiefermenge = true;
            this.Skontogegenbuchung = false;
        }

        /// <summary>
        /// <para>Bool, ob Lagerartikel oder nicht</para>
        /// </summary>
        public bool? IstLager
        {
            // A null byte stays null, while any nonzero value reads as true. Writing stores only 0
            // or 1, so a stored 2 reads as true and is saved back as 1.
            get { return this.Lager.HasValue ? (bool?)System.Convert.ToBoolean(this.Lager) : null; }
            set { this.Lager = value == null ? null : (byte?)(value.Value ? 1 : 0); }
        }

        /// <summary>
        /// <para>Auftragsmenge (Wenn z.B. Artikel in POS verkauft wird), welche reduziert werden soll..</para>
        /// </summary>
        public bool ReduziereLiefermenge
        {
            // Convert.ToBoolean treats any nonzero byte as true, so stored values other than 0 and
            // 1 still read as true.
            get { return System.Convert.ToBoolean(this.LiefermengeReduzieren); }
            set
            {
                // The byte column is written through the base Set overload, so the change
                // notification uses this bool property's name rather than the column property's.
                this.Set(item => this.LiefermengeReduzieren = item, this.LiefermengeReduzieren, System.Convert.ToByte(value), "ReduziereLiefermenge");
            }
        }

        /// <summary>
        /// <para>Wert sagt aus, ob die Rechnungsmenge auf zugehörigem Auftrag reduziert werden soll oder nicht.</para>
        /// </summary>
        public bool ReduziereAuftragsmenge
        {
            get { return System.Convert.ToBoolean(this.AuftragsmengeReduzieren); }
            set
            {
                this.Set(item => this.AuftragsmengeReduzieren = item, this.AuftragsmengeReduzieren, System.Convert.ToByte(value), "ReduziereAuftragsmenge");
            }
        }

        /// <summary>
        /// <para>Interne eindeutige Nummer der Rechnungspos.</para>
        /// </summary>
        public GutschriftPosKey GutschriftPosKey
        {
            get => this._gutschriftPosKey;
            set
            {
                // Only a real change marks the mapped id column dirty, so the persistence layer
                // sees the id change even though only the key was set.
                if (this.Set(ref this._gutschriftPosKey, value, "GutschriftPosKey"))
                    this.MarkDirty("Id");
            }
        }

        /// <summary>
        /// <para>Artikelschlüssel.</para>
        /// </summary>
        public ArtikelKey ArtikelKey
        {
            get => this._artikelKey;
            set
            {
                if (this.Set(ref this._artikelKey, value, "ArtikelKey"))
                    this.MarkDirty("ArtikelId");
            }
        }

        /// <summary>
        /// <para>Interne eindeutige Nummer der Gutschrift des Beleges.</para>
        /// </summary>
        public GutschriftKey GutschriftKey
        {
            get => this._gutschriftKey;
            set
            {
                if (this.Set(ref this._gutschriftKey, value, "GutschriftKey"))
                    this.MarkDirty("GutschriftId");
            }
        }

        /// <summary>
        /// <para>Interne eindeutige Nummer der Position im zugrunde liegenden Auftrag..</para>
        /// </summary>
        public VerkaufAuftragPositionKey AuftragPositionKey
        {
            get => this._auftragPositionKey;
            set
            {
                if (this.Set(ref this._auftragPositionKey, value, "AuftragPositionKey"))
                    this.MarkDirty("BestellPosId");
            }
        }

        /// <summary>
        /// <para>Interne eindeutige Nummer der Mutterkomponente zur RechKorrPos.</para>
        /// </summary>
        public GutschriftPosKey GutschriftStuecklistePosKey
        {
            get => this._gutschriftStuecklistePosKey;
            set
            {
                if (this.Set(ref this._gutschriftStuecklistePosKey, value, "GutschriftStuecklistePosKey"))
                    this.MarkDirty("GutschriftStuecklisteId");
            }
        }

        /// <summary>
        /// <para>Referenz zu RechPos wird benötigt um nach Stornorechnungen verstrichene Rechnungspositionen zu echter-/ als Gutschrift behandeln zu können.</para>
        /// </summary>
        public RechnungPositionKey RechnungPositionKey
        {
            get => this._rechnungPositionKey;
            set
            {
                if (this.Set(ref this._rechnungPositionKey, value, "RechnungPositionKey"))
                    this.MarkDirty("RechnungPositionId");
            }
        }

        #region Overridden Properties
        /// <inheritdoc/>
        public override int Id
        {
            // A missing key reads as 0, so an unsaved position reports Id 0.
            get { return this.GutschriftPosKey?.kGutschriftPos ?? 0; }
            set { this.GutschriftPosKey = new GutschriftPosKey(value); }
        }

        /// <inheritdoc/>
        public override int ArtikelId
        {
            // A missing article key reads as 0, but the setter always builds a key, so assigning 0
            // stores an ArtikelKey holding 0, not null.
            get { return this.ArtikelKey?.kArtikel ?? 0; }
            set { this.ArtikelKey = new ArtikelKey(value); }
        }

        /// <inheritdoc/>
        public override int GutschriftId
        {
            // Unlike Id, this reads the key without a null check, so a position without a
            // GutschriftKey throws on read rather than returning 0.
            get { return this.GutschriftKey.kGutschrift; }
            set { this.GutschriftKey = new GutschriftKey(value); }
        }

        /// <inheritdoc/>
        public override int? BestellPosId
        {
            // Null in, null out: a position without an order line keeps no key, and a key's value
            // is returned unchanged.
            get { return this.AuftragPositionKey?.kAuftragPosition; }
            set { this.AuftragPositionKey = value.HasValue ? new VerkaufAuftragPositionKey(value.Value) : null; }
        }

        /// <inheritdoc/>
        public override int GutschriftStuecklisteId
        {
            // A missing parent key reads as 0, and the setter maps 0 back to null, so 0 means "no
            // bill-of-materials parent" in both directions.
            get { return this.GutschriftStuecklistePosKey?.kGutschriftPos ?? 0; }
            set { this.GutschriftStuecklistePosKey = value == 0 ? null : new GutschriftPosKey(value); }
        }

        /// <inheritdoc/>
        public override int? RechnungPositionId
        {
            get { return this.RechnungPositionKey?.kRechnungPosition; }
            set { this.RechnungPositionKey = value.HasValue ? new RechnungPositionKey(value.Value) : null; }
        }

        #endregion
    }
}
