namespace CYLATRO.Database.Entities.Artikel
{
    using CYLATRO.Database;
    using CYLATRO.Domain.Base;
    using cylatroTools;
    using log4net;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;

    /// <summary>
    /// Bildet die vom Benutzer in den Artikelstammdaten eingetragenen Daten zu Gutscheinen ab.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Description("Bildet die vom Benutzer in den Artikelstammdaten eingetragenen Daten zu Gutscheinen ab.")]
    [Table("vGutschein", Schema = "Artikel")]
    public class GutscheinEntityBase : EntityBase
    {
        #region Constructors

        public GutscheinEntityBase()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Bildet die Verbindung zum Artikel ab. Enthält tArtikel.kArtikel.
        /// </summary>
        [Column("kArtikel", TypeName = "int")]
        [Description("Bildet die Verbindung zum Artikel ab. Enthält tArtikel.kArtikel.")]
        public virtual int ArtikelId
        {
            get { return _artikelId; }
            set { SetScalar(out _artikelId, value, "ArtikelId"); }
        }

        /// <summary>
        /// 0 = Digital; 1 = Physikalisch (Gutscheinkarte)
        /// </summary>
        [Column("nTyp", TypeName = "int")]
        [Description("0 = Digital; 1 = Physikalisch (Gutscheinkarte)")]
        public virtual int Typ
        {
            get { return _typ; }
            set { SetScalar(out _typ, value, "Typ"); }
        }

        /// <summary>
        /// 0 = Drucken; 1 = Mailen; 2 = DruckenUndMailen
        /// </summary>
        [Column("nAusgabeart", TypeName = "int")]
        [Description("0 = Drucken; 1 = Mailen; 2 = DruckenUndMailen")]
        public virtual int? Ausgabeart
        {
            get { return _ausgabeart; }
            set { SetScalar(out _ausgabeart, value, "Ausgabeart"); }
        }

        /// <summary>
        /// Bildet die Verbindung zur Druckvorlage ab. Enthält tDruckvorlage.kDruckvorlage. Wird zu NULL, falls der zugehörige Eintrag in tDruckvorlage gelöscht wird.
        /// </summary>
        [Column("kVorlagenset", TypeName = "int")]
        [Description("Bildet die Verbindung zur Druckvorlage ab. Enthält tDruckvorlage.kDruckvorlage. Wird zu NULL, falls der zugehörige Eintrag in tDruckvorlage gelöscht wird.")]
        public virtual int? VorlagensetId
        {
            get { return _vorlagensetId; }
            set { SetScalar(out _vorlagensetId, value, "VorlagensetId"); }
        }

        /// <summary>
        /// ISO-Code der dem Gutscheinzugeordneten Währung. Entspricht tWaehrung.cEAMapping.
        /// </summary>
        [Column("cIso", TypeName = "nvarchar")]
        [Description("ISO-Code der dem Gutscheinzugeordneten Währung. Entspricht tWaehrung.cEAMapping.")]
        [MaxLength(5)]
        public virtual string Iso
        {
            get { return _iso; }
            set { SetScalar(out _iso, value, "Iso"); }
        }

        /// <summary>
        /// Betrag des Gutscheins, falls nicht der Betrag des Artikels verwendet werden soll. Ist nur relevant, wenn nHatFestenBetrag = 1.
        /// </summary>
        [Column("nBetrag", TypeName = "decimal")]
        [Description("Betrag des Gutscheins, falls nicht der Betrag des Artikels verwendet werden soll. Ist nur relevant, wenn nHatFestenBetrag = 1.")]
        public virtual decimal? Betrag
        {
            get { return _betrag; }
            set { SetScalar(out _betrag, value, "Betrag"); }
        }

        /// <summary>
        /// Kampagne zu der der Gutschein gehört. Freitext.
        /// </summary>
        [Column("cKampagne", TypeName = "nvarchar")]
        [Description("Kampagne zu der der Gutschein gehört. Freitext.")]
        [MaxLength(255)]
        public virtual string Kampagne
        {
            get { return _kampagne; }
            set { SetScalar(out _kampagne, value, "Kampagne"); }
        }

        /// <summary>
        /// Wert aus Vorgang = TRUE = nHatFestenBetrag = 0 bedeutet, dass der Gutschein den Betrag des Artikels verwendet. Wert aus Vorgang = FALSE = nHatFestenBetrag = 1 bedeutet, dass der Gutschein den Betrag aus nBetrag verwendet.
        /// </summary>
        [Column("nHatFestenBetrag", TypeName = "bit")]
        [Description("Wert aus Vorgang = TRUE = nHatFestenBetrag = 0 bedeutet, dass der Gutschein den Betrag des Artikels verwendet. Wert aus Vorgang = FALSE = nHatFestenBetrag = 1 bedeutet, dass der Gutschein den Betrag aus nBetrag verwendet.")]
        public virtual bool HatFestenBetrag
        {
            get { return _hatFestenBetrag; }
            set { SetScalar(out _hatFestenBetrag, value, "HatFestenBetrag"); }
        }

        /// <summary>
        /// 0 = Einzweck; 1 = Mehrzweck.
        /// </summary>
        [Column("nArt", TypeName = "tinyint")]
        [Description("0 = Einzweck; 1 = Mehrzweck.")]
        public virtual byte Art
        {
            get { return _art; }
            set { SetScalar(out _art, value, "Art"); }
        }

        #endregion Properties

        #region Methods

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                GutscheinEntityBase t = item as GutscheinEntityBase;
                if (t != null && t != null)
                {
                    CopyTo(t);
                }
            }
        }

        protected virtual void CopyTo(GutscheinEntityBase entity)
        {
            entity._artikelId = this._artikelId;
            entity._typ = this._typ;
            entity._ausgabeart = this._ausgabeart;
            entity._vorlagensetId = this._vorlagensetId;
            entity._iso = this._iso;
            entity._betrag = this._betrag;
            entity._kampagne = this._kampagne;
            entity._hatFestenBetrag = this._hatFestenBetrag;
            entity._art = this._art;
        }

        #endregion Methods

        #region Fields

        protected int _artikelId;
        protected int _typ;
        protected int? _ausgabeart;
        protected int? _vorlagensetId;
        protected string _iso;
        protected decimal? _betrag;
        protected string _kampagne;
        protected bool _hatFestenBetrag;
        protected byte _art;

        #endregion Fields
    }
}
