namespace CYLATRO.Database.Entities.Dbo
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Structure;

    /// <summary>
    /// The base class for the <see cref="ShopKonfigurationEntity"/> class.
    /// </summary>
    /// <remarks>
    /// Do not change this code. Any changes will be lost if the code is regenerated.
    /// </remarks>
    [Table("tShopKonfiguration", Schema = "dbo")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShopKonfigurationEntityBase : EntityBase
    {
		
        #region Fields
		
        /// <summary>
        /// Stores the data for the <see cref="ShopId"/> property.
        /// </summary>
        protected int _shopId;
		
        /// <summary>
        /// Stores the data for the <see cref="Import"/> property.
        /// </summary>
        protected byte? _import;
		
        /// <summary>
        /// Stores the data for the <see cref="ImportArtikelKategorien"/> property.
        /// </summary>
        protected byte? _importArtikelKategorien;
		
        /// <summary>
        /// Stores the data for the <see cref="ImportBestellungenKunden"/> property.
        /// </summary>
        protected byte? _importBestellungenKunden;
		
        /// <summary>
        /// Stores the data for the <see cref="Upload"/> property.
        /// </summary>
        protected byte? _upload;
		
        /// <summary>
        /// Stores the data for the <see cref="UploadArtikelKomplett"/> property.
        /// </summary>
        protected byte? _uploadArtikelKomplett;
		
        /// <summary>
        /// Stores the data for the <see cref="UploadArtikelPreise"/> property.
        /// </summary>
        protected byte? _uploadArtikelPreise;
		
        /// <summary>
        /// Stores the data for the <see cref="UploadArtikelBestand"/> property.
        /// </summary>
        protected byte? _uploadArtikelBestand;
		
        /// <summary>
        /// Stores the data for the <see cref="UploadKundendaten"/> property.
        /// </summary>
        protected byte? _uploadKundendaten;
		
        /// <summary>
        /// Stores the data for the <see cref="UploadBilder"/> property.
        /// </summary>
        protected byte? _uploadBilder;
		
        /// <summary>
        /// Stores the data for the <see cref="ArtikelMergen"/> property.
        /// </summary>
        protected byte? _artikelMergen;
		
        /// <summary>
        /// Stores the data for the <see cref="MaxMB"/> property.
        /// </summary>
        protected decimal? _maxMB;
		
        /// <summary>
        /// Stores the data for the <see cref="MaxBilder"/> property.
        /// </summary>
        protected int? _maxBilder;
		
        /// <summary>
        /// Stores the data for the <see cref="MaxEntities"/> property.
        /// </summary>
        protected int? _maxEntities;
		
        /// <summary>
        /// Stores the data for the <see cref="HerstellerGefiltertSenden"/> property.
        /// </summary>
        protected byte? _herstellerGefiltertSenden;
		
        /// <summary>
        /// Stores the data for the <see cref="ImportBilder"/> property.
        /// </summary>
        protected byte? _importBilder;
		
        /// <summary>
        /// Stores the data for the <see cref="MaxPull"/> property.
        /// </summary>
        protected int _maxPull;
		
        /// <summary>
        /// Stores the data for the <see cref="SteuerDurchWawiBerechnen"/> property.
        /// </summary>
        protected bool _steuerDurchWawiBerechnen;
		
        /// <summary>
        /// Stores the data for the <see cref="KundendatenAktualisieren"/> property.
        /// </summary>
        protected bool _kundendatenAktualisieren;
		
        /// <summary>
        /// Stores the data for the <see cref="BilderBeiImportLoeschen"/> property.
        /// </summary>
        protected bool _bilderBeiImportLoeschen;
		
        /// <summary>
        /// Stores the data for the <see cref="VersandlandISO"/> property.
        /// </summary>
        protected string _versandlandISO;
		
        /// <summary>
        /// Stores the data for the <see cref="MaxQuickSync"/> property.
        /// </summary>
        protected int _maxQuickSync;
		
        /// <summary>
        /// Stores the data for the <see cref="VersandSteuernDurchWawiBerechnen"/> property.
        /// </summary>
        protected bool _versandSteuernDurchWawiBerechnen;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShopKonfigurationEntityBase" /> class.
        /// </summary>
        public ShopKonfigurationEntityBase()
        {
        }		

        #endregion Constructors

        #region Constraint Definitions

        /// <summary>
        /// Encapsulate the constraints defined on this table.
        /// </summary>
        public static class Constraints
        {
            /// <summary>
            /// dbo.PK_dbo_tShopKonfiguration
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_dbo_tShopKonfiguration = new PrimaryKeyConstraint("PK_dbo_tShopKonfiguration", "kShop");
        }	
        #endregion Constraint Definitions

        #region Public Properties

        /// <summary>
        /// Gets or sets the <c>kShop</c> column value.
        /// </summary>
        /// <value>The <c>kShop</c> column value.</value>
        [Column("kShop", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int ShopId
        {
            // The primary key is kShop and is not database generated, so the caller must assign
            // the shop id before saving; one configuration row exists per shop.
            get { return Get(_shopId); }
            // Set receives the property name as a literal string, so renaming the property without
            // updating this string leaves change notifications pointing at the old name.
            set { Set(ref _shopId, value, "ShopId"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nImport</c> column value.
        /// </summary>
        /// <value>The <c>nImport</c> column value.</value>
        [Column("nImport", TypeName = "tinyint")]
        public virtual byte? Import
        {
            // The import and upload switches are nullable tinyint columns, so null is distinct
            // from zero and callers must decide how to treat a missing value.
            get { return Get(_import); }
            set { Set(ref _import, value, "Import"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nImportArtikelKategorien</c> column value.
        /// </summary>
        /// <value>The <c>nImportArtikelKategorien</c> column value.</value>
        [Column("nImportArtikelKategorien", TypeName = "tinyint")]
        public virtual byte? ImportArtikelKategorien
        {
            get { return Get(_importArtikelKategorien); }
            set { Set(ref _importArtikelKategorien, value, "ImportArtikelKategorien"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nImportBestellungenKunden</c> column value.
        /// </summary>
        /// <value>The <c>nImportBestellungenKunden</c> column value.</value>
        [Column("nImportBestellungenKunden", TypeName = "tinyint")]
        public virtual byte? ImportBestellungenKunden
        {
            get { return Get(_importBestellungenKunden); }
            set { Set(ref _importBestellungenKunden, value, "ImportBestellungenKunden"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nUpload</c> column value.
        /// </summary>
        /// <value>The <c>nUpload</c> column value.</value>
        [Column("nUpload", TypeName = "tinyint")]
        public virtual byte? Upload
        {
            get { return Get(_upload); }
            set { Set(ref _upload, value, "Upload"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nUploadArtikelKomplett</c> column value.
        /// </summary>
        /// <value>The <c>nUploadArtikelKomplett</c> column value.</value>
        [Column("nUploadArtikelKomplett", TypeName = "tinyint")]
        public virtual byte? UploadArtikelKomplett
        {
            get { return Get(_uploadArtikelKomplett); }
            set { Set(ref _uploadArtikelKomplett, value, "UploadArtikelKomplett"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nUploadArtikelPreise</c> column value.
        /// </summary>
        /// <value>The <c>nUploadArtikelPreise</c> column value.</value>
        [Column("nUploadArtikelPreise", TypeName = "tinyint")]
        public virtual byte? UploadArtikelPreise
        {
            get { return Get(_uploadArtikelPreise); }
            set { Set(ref _uploadArtikelPreise, value, "UploadArtikelPreise"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nUploadArtikelBestand</c> column value.
        /// </summary>
        /// <value>The <c>nUploadArtikelBestand</c> column value.</value>
        [Column("nUploadArtikelBestand", TypeName = "tinyint")]
        public virtual byte? UploadArtikelBestand
        {
            get { return Get(_uploadArtikelBestand); }
            set { Set(ref _uploadArtikelBestand, value, "UploadArtikelBestand"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nUploadKundendaten</c> column value.
        /// </summary>
        /// <value>The <c>nUploadKundendaten</c> column value.</value>
        [Column("nUploadKundendaten", TypeName = "tinyint")]
        public virtual byte? UploadKundendaten
        {
            get { return Get(_uploadKundendaten); }
            set { Set(ref _uploadKundendaten, value, "UploadKundendaten"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nUploadBilder</c> column value.
        /// </summary>
        /// <value>The <c>nUploadBilder</c> column value.</value>
        [Column("nUploadBilder", TypeName = "tinyint")]
        public virtual byte? UploadBilder
        {
            get { return Get(_uploadBilder); }
            set { Set(ref _uploadBilder, value, "UploadBilder"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nArtikelMergen</c> column value.
        /// </summary>
        /// <value>The <c>nArtikelMergen</c> column value.</value>
        [Column("nArtikelMergen", TypeName = "tinyint")]
        public virtual byte? ArtikelMergen
        {
            get { return Get(_artikelMergen); }
            set { Set(ref _artikelMergen, value, "ArtikelMergen"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nMaxMB</c> column value.
        /// </summary>
        /// <value>The <c>nMaxMB</c> column value.</value>
        [Column("nMaxMB", TypeName = "decimal")]
        public virtual decimal? MaxMB
        {
            // MaxMB is decimal rather than int, so fractional megabyte limits such as 2.5
            // round-trip without loss.
            get { return Get(_maxMB); }
            set { Set(ref _maxMB, value, "MaxMB"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nMaxBilder</c> column value.
        /// </summary>
        /// <value>The <c>nMaxBilder</c> column value.</value>
        [Column("nMaxBilder", TypeName = "int")]
        public virtual int? MaxBilder
        {
            get { return Get(_maxBilder); }
            set { Set(ref _maxBilder, value, "MaxBilder"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nMaxEntities</c> column value.
        /// </summary>
        /// <value>The <c>nMaxEntities</c> column value.</value>
        [Column("nMaxEntities", TypeName = "int")]
        public virtual int? MaxEntities
        {
            get { return Get(_maxEntities); }
            set { Set(ref _maxEntities, value, "MaxEntities"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nHerstellerGefiltertSenden</c> column value.
        /// </summary>
        /// <value>The <c>nHerstellerGefiltertSenden</c> column value.</value>
        [Column("nHerstellerGefiltertSenden", TypeName = "tinyint")]
        public virtual byte? HerstellerGefiltertSenden
        {
            get { return Get(_herstellerGefiltertSenden); }
            set { Set(ref _herstellerGefiltertSenden, value, "HerstellerGefiltertSenden"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nImportBilder</c> column value.
        /// </summary>
        /// <value>The <c>nImportBilder</c> column value.</value>
        [Column("nImportBilder", TypeName = "tinyint")]
        public virtual byte? ImportBilder
        {
            get { return Get(_importBilder); }
            set { Set(ref _importBilder, value, "ImportBilder"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nMaxPull</c> column value.
        /// </summary>
        /// <value>The <c>nMaxPull</c> column value.</value>
        [Column("nMaxPull", TypeName = "int")]
        public virtual int MaxPull
        {
            // MaxPull is a non-nullable int, so a new entity starts at zero until a value is
            // assigned or loaded.
            get { return Get(_maxPull); }
            set { Set(ref _maxPull, value, "MaxPull"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nSteuerDurchWawiBerechnen</c> column value.
        /// </summary>
        /// <value>The <c>nSteuerDurchWawiBerechnen</c> column value.</value>
        [Column("nSteuerDurchWawiBerechnen", TypeName = "bit")]
        public virtual bool SteuerDurchWawiBerechnen
        {
            // The bit columns map to bool and, unlike the tinyint switches, can never hold null.
            get { return Get(_steuerDurchWawiBerechnen); }
            set { Set(ref _steuerDurchWawiBerechnen, value, "SteuerDurchWawiBerechnen"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nKundendatenAktualisieren</c> column value.
        /// </summary>
        /// <value>The <c>nKundendatenAktualisieren</c> column value.</value>
        [Column("nKundendatenAktualisieren", TypeName = "bit")]
        public virtual bool KundendatenAktualisieren
        {
            get { return Get(_kundendatenAktualisieren); }
            set { Set(ref _kundendatenAktualisieren, value, "KundendatenAktualisieren"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nBilderBeiImportLoeschen</c> column value.
        /// </summary>
        /// <value>The <c>nBilderBeiImportLoeschen</c> column value.</value>
        [Column("nBilderBeiImportLoeschen", TypeName = "bit")]
        public virtual bool BilderBeiImportLoeschen
        {
            get { return Get(_bilderBeiImportLoeschen); }
            set { Set(ref _bilderBeiImportLoeschen, value, "BilderBeiImportLoeschen"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>cVersandlandISO</c> column value.
        /// </summary>
        /// <value>The <c>cVersandlandISO</c> column value.</value>
        [Column("cVersandlandISO", TypeName = "nvarchar")]
        [MaxLength(5)]
        public virtual string VersandlandISO
        {
            // The value is stored as given, with no trimming or case normalisation.
            get { return Get(_versandlandISO); }
            set { Set(ref _versandlandISO, value, "VersandlandISO"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nMaxQuickSync</c> column value.
        /// </summary>
        /// <value>The <c>nMaxQuickSync</c> column value.</value>
        [Column("nMaxQuickSync", TypeName = "int")]
        public virtual int MaxQuickSync
        {
            // MaxQuickSync is non-nullable and defaults to zero on a new entity, just like
            // MaxPull.
            get { return Get(_maxQuickSync); }
            set { Set(ref _maxQuickSync, value, "MaxQuickSync"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nVersandSteuernDurchWawiBerechnen</c> column value.
        /// </summary>
        /// <value>The <c>nVersandSteuernDurchWawiBerechnen</c> column value.</value>
        [Column("nVersandSteuernDurchWawiBerechnen", TypeName = "bit")]
        public virtual bool VersandSteuernDurchWawiBerechnen
        {
            get { return Get(_versandSteuernDurchWawiBerechnen); }
            set { Set(ref _versandSteuernDurchWawiBerechnen, value, "VersandSteuernDurchWawiBerechnen"); }
        }
        #endregion Public Properties

        #region Methods
        /// <inheritDoc />
        protected override void CopyTo(EntityBase item)
        {
            // A null target or one of another entity type is silently ignored, so a mismatched
            // copy leaves the target unchanged.
            if (item != null)
            {
                var typedItem = item as ShopKonfigurationEntityBase;
                if (typedItem != null)
                {
                    // This dispatches to the typed overload, which derived classes may override to
                    // copy their own state as well.
                    CopyTo(typedItem);
                }
            }
        }

        /// <summary>
        /// Copies the contents of this object into the passed object.
        /// </summary>
        /// <param name="entity">The object to copy to.</param>
        protected virtual void CopyTo(ShopKonfigurationEntityBase entity)
        {
            // Fields are assigned directly, bypassing Set, so the copy raises no change
            // notifications and does not mark properties as changed.
            entity._shopId = _shopId;
            entity._import = _import;
            entity._importArtikelKategorien = _importArtikelKategorien;
            entity._importBestellungenKunden = _importBestellungenKunden;
            entity._upload = _upload;
            entity._uploadArtikelKomplett = _uploadArtikelKomplett;
            entity._uploadArtikelPreise = _uploadArtikelPreise;
            entity._uploadArtikelBestand = _uploadArtikelBestand;
            entity._uploadKundendaten = _uploadKundendaten;
            entity._uploadBilder = _uploadBilder;
            entity._artikelMergen = _artikelMergen;
            entity._maxMB = _maxMB;
            entity._maxBilder = _maxBilder;
            entity._maxEntities = _maxEntities;
            entity._herstellerGefiltertSenden = _herstellerGefiltertSenden;
            entity._importBilder = _importBilder;
            entity._maxPull = _maxPull;
            entity._steuerDurchWawiBerechnen = _steuerDurchWawiBerechnen;
            entity._kundendatenAktualisieren = _kundendatenAktualisieren;
            entity._bilderBeiImportLoeschen = _bilderBeiImportLoeschen;
            // The string reference itself is shared, which is harmless because strings are
            // immutable.
            entity._versandlandISO = _versandlandISO;
            entity._maxQuickSync = _maxQuickSync;
            // Any new column must be added to this list as well, or copies will silently drop it.
            entity._versandSteuernDurchWawiBerechnen = _versandSteuernDurchWawiBerechnen;
        }

        #endregion Methods
    }
}
