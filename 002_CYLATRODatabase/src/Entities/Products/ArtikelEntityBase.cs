namespace CYLATRO.Database.Entities.Products
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using CYLATRO.Domain.Base;
    using Attributes = cylatroTools.Attributes;

    /// <summary>
    /// Diese Tabelle enthält die Artikeleigenschaften.
    /// </summary>
    [Description("Diese Tabelle enthält die Artikeleigenschaften.")]
    [DisplayName("Artikel")]
    [Table("tArtikel", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ArtikelEntityBase : EntityBase
    {
        #region Protected Members
        protected int _id;

        protected string _artNr;

        protected decimal _vKNetto;

        protected decimal _uVP;

        protected string _anmerkung;

        protected string _preisliste;

        protected string _aktiv;

        protected decimal _lagerbestand;

        protected decimal _mindestbestellmaenge;

        protected string _barcode;

        protected string _topArtikel;

        protected string _inet;

        protected string _delInet;

        protected decimal _gewicht;

        protected string _neu;

        protected string _lagerArtikel;

        protected string _teilbar;

        protected string _lagerAktiv;

        protected string _lagerKleinerNull;

        protected decimal _midestbestand;

        protected decimal _eKNetto;

        protected decimal _ebayPreis;

        protected string _lagerVariation;

        protected byte? _delete;

        protected DateTime? _mod;

        protected decimal _packeinheit;

        protected byte? _vPE;

        protected decimal _vPEWert;

        protected string _suchbegriffe;

        protected string _taric;

        protected string _herkunftsland;

        protected int _steuerklasseId;

        protected DateTime? _erstelldatum;

        protected DateTime? _erscheinungsdatum;

        protected int? _sort;

        protected int? _versandklasseId;

        protected decimal _artGewicht;

        protected string _hAN;

        protected string _serie;

        protected string _iSBN;

        protected string _uNNummer;

        protected string _gefahrnr;

        protected string _aSIN;

        protected int _eigenschaftKombiId;

        protected int _vaterArtikelId;

        protected byte _istVater;

        protected byte? _istMindestbestand;

        protected decimal _abnahmeintervall;

        protected int _stuecklisteId;

        protected string _uPC;

        protected int _warengruppeId;

        protected string _ePID;

        protected byte _mHD;

        protected byte _charge;

        protected byte _nichtBestellbar;

        protected decimal _amazonVK;

        protected byte? _pufferTyp;

        protected int _puffer;

        protected byte _prozentualePreisStaffelAktiv;

        protected byte _seriennummernVerfolgung;

        protected int? _herstellerId;

        protected int? _lieferStatusId;

        protected int? _massEinheitId;

        protected decimal _massMenge;

        protected int? _grundPreisEinheitId;

        protected decimal _grundpreisMenge;

        protected decimal _breite;

        protected decimal _hoehe;

        protected decimal _laenge;

        protected int? _vPEEinheitId;

        protected int? _liefertageWennAusverkauft;

        protected int? _verkaufsEinheitId;

        protected DateTime? _zulaufVerfuegbarAm;

        protected byte? _automatischeLiefertageberechnung;

        protected int? _bearbeitungszeit;

        protected decimal _letzterEK;

        protected DateTime? _datumLetzterEk;

        protected int? _benutzerLetzteAenderungId;

        protected decimal _zulaufVerfuegbarMenge;

        protected DateTime? _neuImSortiment;

        protected byte _ebayAbgleich;

        protected int _zustandId;

        protected string _amazonFNSKU;

        protected string _jfsku;

        protected byte _sonderTyp;

        protected byte _nichtRabattfaehig;

        protected string _labelNamen;

        protected int? _definitionId;

        protected byte _istTeilmengenArtikel;

        protected byte _seriennummernstatus;
        #endregion Protected Members

        #region Public Properties
        /// <summary>
        /// Schlüssel der Tabelle
        /// </summary>
        [Description("Schlüssel der Tabelle")]
        [DisplayName("InterneArtikelnummer")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("kArtikel", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get { return Get(ref _id); }
            set { Set(ref _id, value); }
        }
        
        /// <summary>
        /// Enthält die Artikelnummer.
        /// </summary>
        [Description("Enthält die Artikelnummer.")]
        [DisplayName("Artikelnummer")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.ResultList))]
        [Column("cArtNr", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string ArtNr
        {
            get { return Get(ref _artNr); }
            set { Set(ref _artNr, value); }
        }
        
        [Description("")]
        [DisplayName("Nettoverkaufspreis")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fVKNetto", TypeName = "decimal")]
        public virtual decimal VKNetto
        {
            get { return Get(ref _vKNetto); }
            set { Set(ref _vKNetto, value); }
        }
        
        /// <summary>
        /// Enthält die Unverbindliche Preisempfehlung des Herstellers (UVP).
        /// </summary>
        [Description("Enthält die Unverbindliche Preisempfehlung des Herstellers (UVP).")]
        [DisplayName("UVP")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("fUVP", TypeName = "decimal")]
        public virtual decimal UVP
        {
            get { return Get(ref _uVP); }
            set { Set(ref _uVP, value); }
        }
        
        /// <summary>
        /// Enthält  interne Produktnotizen enthält.
        /// </summary>
        [Description("Enthält  interne Produktnotizen enthält.")]
        [DisplayName("Anmerkung")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cAnmerkung", TypeName = "nvarchar")]
        public virtual string Anmerkung
        {
            get { return Get(ref _anmerkung); }
            set { Set(ref _anmerkung, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel auf der Preisliste erscheint.
        /// </summary>
        [Description("Gibt an, ob der Artikel auf der Preisliste erscheint.")]
        [Column("cPreisliste", TypeName = "char")]
        [MaxLength(1)]
        public virtual string Preisliste
        {
            get { return Get(ref _preisliste); }
            set { Set(ref _preisliste, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel aktiv ist.
        /// </summary>
        [Description("Gibt an, ob der Artikel aktiv ist.")]
        [Column("cAktiv", TypeName = "char")]
        [MaxLength(1)]
        public virtual string Aktiv
        {
            get { return Get(ref _aktiv); }
            set { Set(ref _aktiv, value); }
        }
        
        /// <summary>
        /// Enthält den aktuellen Lagerbestand - (wird nicht mehr genutzt)
        /// </summary>
        [Description("Enthält den aktuellen Lagerbestand - (wird nicht mehr genutzt)")]
        [Column("nLagerbestand", TypeName = "decimal")]
        public virtual decimal Lagerbestand
        {
            get { return Get(ref _lagerbestand); }
            set { Set(ref _lagerbestand, value); }
        }
        
        /// <summary>
        /// Gibt die Mindestbestellmenge des Artikels an.
        /// </summary>
        [Description("Gibt die Mindestbestellmenge des Artikels an.")]
        [DisplayName("Mindestbestellmenge")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("nMindestbestellmaenge", TypeName = "decimal")]
        public virtual decimal Mindestbestellmaenge
        {
            get { return Get(ref _mindestbestellmaenge); }
            set { Set(ref _mindestbestellmaenge, value); }
        }
        
        /// <summary>
        /// Der Barcode des Artikels.
        /// </summary>
        [Description("Der Barcode des Artikels.")]
        [DisplayName("EAN")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cBarcode", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Barcode
        {
            get { return Get(ref _barcode); }
            set { Set(ref _barcode, value); }
        }
        
        /// <summary>
        /// Markierung, ob das Produkt als Top-Produkt hervorgehoben wird (gilt u.a. für Produktlisten und spezielle Felder).
        /// </summary>
        [Description("Markierung, ob das Produkt als Top-Produkt hervorgehoben wird (gilt u.a. für Produktlisten und spezielle Felder).")]
        [Column("cTopArtikel", TypeName = "char")]
        [MaxLength(1)]
        public virtual string TopArtikel
        {
            get { return Get(ref _topArtikel); }
            set { Set(ref _topArtikel, value); }
        }
        
        [Description("??")]
        [Column("cInet", TypeName = "char")]
        [MaxLength(1)]
        public virtual string Inet
        {
            get { return Get(ref _inet); }
            set { Set(ref _inet, value); }
        }
        
        /// <summary>
        /// Internes Feld für den Shopabgleich.
        /// </summary>
        [Description("Internes Feld für den Shopabgleich.")]
        [Column("cDelInet", TypeName = "char")]
        [MaxLength(1)]
        public virtual string DelInet
        {
            get { return Get(ref _delInet); }
            set { Set(ref _delInet, value); }
        }
        
        /// <summary>
        /// Das Versandgewicht des Artikels.
        /// </summary>
        [Description("Das Versandgewicht des Artikels.")]
        [DisplayName("Versandgewicht")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fGewicht", TypeName = "decimal")]
        public virtual decimal Gewicht
        {
            get { return Get(ref _gewicht); }
            set { Set(ref _gewicht, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel neu im Sortiment ist.
        /// </summary>
        [Description("Gibt an, ob der Artikel neu im Sortiment ist.")]
        [Column("cNeu", TypeName = "char")]
        [MaxLength(1)]
        public virtual string Neu
        {
            get { return Get(ref _neu); }
            set { Set(ref _neu, value); }
        }
        
        /// <summary>
        /// Gibt an, ob es sich bei dem Artikel um einen Seriennummernartikel handelt.
        /// </summary>
        [Description("Gibt an, ob es sich bei dem Artikel um einen Seriennummernartikel handelt.")]
        [Column("cLagerArtikel", TypeName = "char")]
        [MaxLength(1)]
        public virtual string LagerArtikel
        {
            get { return Get(ref _lagerArtikel); }
            set { Set(ref _lagerArtikel, value); }
        }
        
        /// <summary>
        /// Gibt an, ob ein Artikel teilbar ist.
        /// </summary>
        [Description("Gibt an, ob ein Artikel teilbar ist.")]
        [Column("cTeilbar", TypeName = "char")]
        [MaxLength(1)]
        public virtual string Teilbar
        {
            get { return Get(ref _teilbar); }
            set { Set(ref _teilbar, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel mit Bestand geführt wird.
        /// </summary>
        [Description("Gibt an, ob der Artikel mit Bestand geführt wird.")]
        [Column("cLagerAktiv", TypeName = "char")]
        [MaxLength(1)]
        public virtual string LagerAktiv
        {
            get { return Get(ref _lagerAktiv); }
            set { Set(ref _lagerAktiv, value); }
        }
        
        /// <summary>
        /// Gibt an, ob Überverkäufe möglich sind.
        /// </summary>
        [Description("Gibt an, ob Überverkäufe möglich sind.")]
        [Column("cLagerKleinerNull", TypeName = "char")]
        [MaxLength(1)]
        public virtual string LagerKleinerNull
        {
            get { return Get(ref _lagerKleinerNull); }
            set { Set(ref _lagerKleinerNull, value); }
        }
        
        /// <summary>
        /// Gibt den Mindestbestand des Artikels an.
        /// </summary>
        [Description("Gibt den Mindestbestand des Artikels an.")]
        [DisplayName("Mindestbestand")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("nMidestbestand", TypeName = "decimal")]
        public virtual decimal Midestbestand
        {
            get { return Get(ref _midestbestand); }
            set { Set(ref _midestbestand, value); }
        }
        
        /// <summary>
        /// Gleitender Durchschnittspreis (GLD).
        /// </summary>
        [Description("Gleitender Durchschnittspreis (GLD).")]
        [DisplayName("Einkaufspreis")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fEKNetto", TypeName = "decimal")]
        public virtual decimal EKNetto
        {
            get { return Get(ref _eKNetto); }
            set { Set(ref _eKNetto, value); }
        }
        
        /// <summary>
        /// Enthält den Ebay-Verkaufspreis.
        /// </summary>
        [Description("Enthält den Ebay-Verkaufspreis.")]
        [DisplayName("EbayVerkaufspreis")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("fEbayPreis", TypeName = "decimal")]
        public virtual decimal EbayPreis
        {
            get { return Get(ref _ebayPreis); }
            set { Set(ref _ebayPreis, value); }
        }
        
        /// <summary>
        /// Gibt an, ob es sich um eine Lagervariation handelt.
        /// </summary>
        [Description("Gibt an, ob es sich um eine Lagervariation handelt.")]
        [DisplayName("IstLagervariationen")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("cLagerVariation", TypeName = "char")]
        [MaxLength(1)]
        public virtual string LagerVariation
        {
            get { return Get(ref _lagerVariation); }
            set { Set(ref _lagerVariation, value); }
        }
        
        [Column("nDelete", TypeName = "tinyint")]
        public virtual byte? Delete
        {
            get { return Get(ref _delete); }
            set { Set(ref _delete, value); }
        }
        
        /// <summary>
        /// Zeitpunkt der letzten Änderung des Artikels
        /// </summary>
        [Description("Zeitpunkt der letzten Änderung des Artikels")]
        [Column("dMod", TypeName = "datetime")]
        public virtual DateTime? Mod
        {
            get { return Get(ref _mod); }
            set { Set(ref _mod, value); }
        }
        
        [DisplayName("Packeinheit")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("fPackeinheit", TypeName = "decimal")]
        public virtual decimal Packeinheit
        {
            get { return Get(ref _packeinheit); }
            set { Set(ref _packeinheit, value); }
        }
        
        /// <summary>
        /// Optionales Feld: Auf true setzen um den Basis/Einheiten Preis anzuzeigen.
        /// </summary>
        [Description("Optionales Feld: Auf true setzen um den Basis/Einheiten Preis anzuzeigen.")]
        [Column("nVPE", TypeName = "tinyint")]
        public virtual byte? VPE
        {
            get { return Get(ref _vPE); }
            set { Set(ref _vPE, value); }
        }
        
        /// <summary>
        /// Enthält den Grundpreis um den Basispreis gegenüber dem Basisgewicht zu berechnen (75ml / 100ml = 0.75).
        /// </summary>
        [Description("Enthält den Grundpreis um den Basispreis gegenüber dem Basisgewicht zu berechnen (75ml / 100ml = 0.75).")]
        [DisplayName("GrundpreisWert")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("fVPEWert", TypeName = "decimal")]
        public virtual decimal VPEWert
        {
            get { return Get(ref _vPEWert); }
            set { Set(ref _vPEWert, value); }
        }
        
        /// <summary>
        /// Enthält die Webshop-Suchbegriffe
        /// </summary>
        [Description("Enthält die Webshop-Suchbegriffe")]
        [DisplayName("Suchbegriffe")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cSuchbegriffe", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Suchbegriffe
        {
            get { return Get(ref _suchbegriffe); }
            set { Set(ref _suchbegriffe, value); }
        }
        
        /// <summary>
        /// Enthält den Taric Code des Artikels.
        /// </summary>
        [Description("Enthält den Taric Code des Artikels.")]
        [DisplayName("TaricCode")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cTaric", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual string Taric
        {
            get { return Get(ref _taric); }
            set { Set(ref _taric, value); }
        }
        
        /// <summary>
        /// Enthält das Herkunftsland.
        /// </summary>
        [Description("Enthält das Herkunftsland.")]
        [DisplayName("Herkunftsland")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cHerkunftsland", TypeName = "nvarchar")]
        [MaxLength(64)]
        public virtual string Herkunftsland
        {
            get { return Get(ref _herkunftsland); }
            set { Set(ref _herkunftsland, value); }
        }
        
        /// <summary>
        /// Fremdschlüssel auf die Tabelle dbo.tSteuerklasse.
        /// </summary>
        [Description("Fremdschlüssel auf die Tabelle dbo.tSteuerklasse.")]
        [Column("kSteuerklasse", TypeName = "int")]
        public virtual int SteuerklasseId
        {
            get { return Get(ref _steuerklasseId); }
            set { Set(ref _steuerklasseId, value); }
        }
        
        /// <summary>
        /// Enthält das Erstelldatum des Artikels.
        /// </summary>
        [Description("Enthält das Erstelldatum des Artikels.")]
        [DisplayName("Erstelldatum")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("dErstelldatum", TypeName = "datetime")]
        public virtual DateTime? Erstelldatum
        {
            get { return Get(ref _erstelldatum); }
            set { Set(ref _erstelldatum, value); }
        }
        
        /// <summary>
        /// Enthält das Datum, ab dem der Artikel verfügbar ist.
        /// </summary>
        [Description("Enthält das Datum, ab dem der Artikel verfügbar ist.")]
        [DisplayName("Erscheinungsdatum")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("dErscheinungsdatum", TypeName = "datetime")]
        public virtual DateTime? Erscheinungsdatum
        {
            get { return Get(ref _erscheinungsdatum); }
            set { Set(ref _erscheinungsdatum, value); }
        }
        
        /// <summary>
        /// Optionales Feld: Enthält die Sortierungsreihenfolge, in welcher der Artikel aufgelistet wird.
        /// </summary>
        [Description("Optionales Feld: Enthält die Sortierungsreihenfolge, in welcher der Artikel aufgelistet wird.")]
        [DisplayName("Sort")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("nSort", TypeName = "int")]
        public virtual int? Sort
        {
            get { return Get(ref _sort); }
            set { Set(ref _sort, value); }
        }
        
        /// <summary>
        /// Fremdschlüssel auf die Tabelle dbo.tVersandklasse.
        /// </summary>
        [Description("Fremdschlüssel auf die Tabelle dbo.tVersandklasse.")]
        [Column("kVersandklasse", TypeName = "int")]
        public virtual int? VersandklasseId
        {
            get { return Get(ref _versandklasseId); }
            set { Set(ref _versandklasseId, value); }
        }
        
        /// <summary>
        /// Enthält das Artikelgewicht
        /// </summary>
        [Description("Enthält das Artikelgewicht")]
        [DisplayName("Gewicht")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fArtGewicht", TypeName = "decimal")]
        public virtual decimal ArtGewicht
        {
            get { return Get(ref _artGewicht); }
            set { Set(ref _artGewicht, value); }
        }
        
        /// <summary>
        /// Enthält die HAN-Nummer des Artikels.
        /// </summary>
        [Description("Enthält die HAN-Nummer des Artikels.")]
        [DisplayName("HAN")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.ResultList))]
        [Column("cHAN", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string HAN
        {
            get { return Get(ref _hAN); }
            set { Set(ref _hAN, value); }
        }
        
        /// <summary>
        /// Enthält die Seriennummer des Artikels.
        /// </summary>
        [Description("Enthält die Seriennummer des Artikels.")]
        [DisplayName("Serie")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("cSerie", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Serie
        {
            get { return Get(ref _serie); }
            set { Set(ref _serie, value); }
        }
        
        /// <summary>
        /// Enthält den ISBN-Code des Artikels.
        /// </summary>
        [Description("Enthält den ISBN-Code des Artikels.")]
        [DisplayName("ISBN")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.ResultList))]
        [Column("cISBN", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string ISBN
        {
            get { return Get(ref _iSBN); }
            set { Set(ref _iSBN, value); }
        }
        
        /// <summary>
        /// Enthält den UN-Code für Artikel, welche eine besondere Verpackung benötigen.
        /// </summary>
        [Description("Enthält den UN-Code für Artikel, welche eine besondere Verpackung benötigen.")]
        [DisplayName("UNNummer")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cUNNummer", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string UNNummer
        {
            get { return Get(ref _uNNummer); }
            set { Set(ref _uNNummer, value); }
        }
        
        /// <summary>
        ///  Enthält die Gefahrgutnummer für allg. Gefahrenklassen und Unterteilungen.
        /// </summary>
        [Description(@" Enthält die Gefahrgutnummer für allg. Gefahrenklassen und Unterteilungen.")]
        [DisplayName("Gefahrnummer")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cGefahrnr", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Gefahrnr
        {
            get { return Get(ref _gefahrnr); }
            set { Set(ref _gefahrnr, value); }
        }
        
        /// <summary>
        /// Enthält die Amazon Standard Identification Number ( ASIN) eines Artikels.
        /// </summary>
        [Description("Enthält die Amazon Standard Identification Number ( ASIN) eines Artikels.")]
        [DisplayName("ASIN")]
        [Column("cASIN", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string ASIN
        {
            get { return Get(ref _aSIN); }
            set { Set(ref _aSIN, value); }
        }
        
        /// <summary>
        /// Fremdschlüssel auf die Tabelle dbo.tEigenschaftKombiWert.
        /// </summary>
        [Description("Fremdschlüssel auf die Tabelle dbo.tEigenschaftKombiWert.")]
        [Column("kEigenschaftKombi", TypeName = "int")]
        public virtual int EigenschaftKombiId
        {
            get { return Get(ref _eigenschaftKombiId); }
            set { Set(ref _eigenschaftKombiId, value); }
        }
        
        /// <summary>
        /// Enthält den Referenzverweis auf den Vaterartikel und gibt an ob ein Artikel ein Varkombikind ist.
        /// </summary>
        [Description("Enthält den Referenzverweis auf den Vaterartikel und gibt an ob ein Artikel ein Varkombikind ist.")]
        [Column("kVaterArtikel", TypeName = "int")]
        public virtual int VaterArtikelId
        {
            get { return Get(ref _vaterArtikelId); }
            set { Set(ref _vaterArtikelId, value); }
        }
        
        /// <summary>
        /// Gibt an, ob es sich um einen VarKombi-Vaterartikel handelt.
        /// </summary>
        [Description("Gibt an, ob es sich um einen VarKombi-Vaterartikel handelt.")]
        [Column("nIstVater", TypeName = "tinyint")]
        public virtual byte IstVater
        {
            get { return Get(ref _istVater); }
            set { Set(ref _istVater, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel mit Mindestlagerbestand arbeitet.
        /// </summary>
        [Description("Gibt an, ob der Artikel mit Mindestlagerbestand arbeitet.")]
        [Column("nIstMindestbestand", TypeName = "tinyint")]
        public virtual byte? IstMindestbestand
        {
            get { return Get(ref _istMindestbestand); }
            set { Set(ref _istMindestbestand, value); }
        }
        
        /// <summary>
        /// Gibt die Intervallgröße an, in welchem der Artikel verkauft werden darf.
        /// </summary>
        [Description("Gibt die Intervallgröße an, in welchem der Artikel verkauft werden darf.")]
        [DisplayName("Abnahmeintervall")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fAbnahmeintervall", TypeName = "decimal")]
        public virtual decimal Abnahmeintervall
        {
            get { return Get(ref _abnahmeintervall); }
            set { Set(ref _abnahmeintervall, value); }
        }
        
        /// <summary>
        /// FremFremdschlüssel auf die Tabelle dbo.tStueckliste. Gibt an ob ein Artikel eine Stückliste ist.
        /// </summary>
        [Description("FremFremdschlüssel auf die Tabelle dbo.tStueckliste. Gibt an ob ein Artikel eine Stückliste ist.")]
        [DisplayName("InterneStuecklistennummer")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("kStueckliste", TypeName = "int")]
        public virtual int StuecklisteId
        {
            get { return Get(ref _stuecklisteId); }
            set { Set(ref _stuecklisteId, value); }
        }
        
        /// <summary>
        /// Beinhaltet den Universal Product Code (UPC) des Artikels.
        /// </summary>
        [Description("Beinhaltet den Universal Product Code (UPC) des Artikels.")]
        [DisplayName("UPC")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cUPC", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string UPC
        {
            get { return Get(ref _uPC); }
            set { Set(ref _uPC, value); }
        }
        
        /// <summary>
        /// Fremdschlüssel auf die Tabelle dbo.tWarengruppe.
        /// </summary>
        [Description("Fremdschlüssel auf die Tabelle dbo.tWarengruppe.")]
        [Column("kWarengruppe", TypeName = "int")]
        public virtual int WarengruppeId
        {
            get { return Get(ref _warengruppeId); }
            set { Set(ref _warengruppeId, value); }
        }
        
        /// <summary>
        /// Enthält die Ebay Produkt ID (EPID) eines Artikels.
        /// </summary>
        [Description(@" Enthält die Ebay Produkt ID (EPID) eines Artikels.")]
        [DisplayName("EPID")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("cEPID", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string EPID
        {
            get { return Get(ref _ePID); }
            set { Set(ref _ePID, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel ein MHD-Artikel ist.
        /// </summary>
        [Description("Gibt an, ob der Artikel ein MHD-Artikel ist.")]
        [Column("nMHD", TypeName = "tinyint")]
        public virtual byte MHD
        {
            get { return Get(ref _mHD); }
            set { Set(ref _mHD, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel ein Chargenartikel ist.
        /// </summary>
        [Description("Gibt an, ob der Artikel ein Chargenartikel ist.")]
        [Column("nCharge", TypeName = "tinyint")]
        public virtual byte Charge
        {
            get { return Get(ref _charge); }
            set { Set(ref _charge, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel in den Bestellvorschlägen berücksichtigt wird.
        /// </summary>
        [Description("Gibt an, ob der Artikel in den Bestellvorschlägen berücksichtigt wird.")]
        [Column("nNichtBestellbar", TypeName = "tinyint")]
        public virtual byte NichtBestellbar
        {
            get { return Get(ref _nichtBestellbar); }
            set { Set(ref _nichtBestellbar, value); }
        }
        
        [DisplayName("AmazonVerkaufspreis")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("fAmazonVK", TypeName = "decimal")]
        public virtual decimal AmazonVK
        {
            get { return Get(ref _amazonVK); }
            set { Set(ref _amazonVK, value); }
        }
        
        [Column("nPufferTyp", TypeName = "tinyint")]
        public virtual byte? PufferTyp
        {
            get { return Get(ref _pufferTyp); }
            set { Set(ref _pufferTyp, value); }
        }
        
        /// <summary>
        /// Gibt den Puffer an der von der Verfügbarkeit des Artikels abgezogen wird.
        /// </summary>
        [Description("Gibt den Puffer an der von der Verfügbarkeit des Artikels abgezogen wird.")]
        [Column("nPuffer", TypeName = "int")]
        public virtual int Puffer
        {
            get { return Get(ref _puffer); }
            set { Set(ref _puffer, value); }
        }
        
        /// <summary>
        /// Gibt an ob eine prozentuale Preisstaffel für den Artikel aktiv ist.
        /// </summary>
        [Description("Gibt an ob eine prozentuale Preisstaffel für den Artikel aktiv ist.")]
        [Column("nProzentualePreisStaffelAktiv", TypeName = "tinyint")]
        public virtual byte ProzentualePreisStaffelAktiv
        {
            get { return Get(ref _prozentualePreisStaffelAktiv); }
            set { Set(ref _prozentualePreisStaffelAktiv, value); }
        }
        
        /// <summary>
        /// Falls die Seriennummernverfolgung aktiviert ist, müssen im Wareneingang Seriennummern aufgenommen werden.
        /// </summary>
        [Description("Falls die Seriennummernverfolgung aktiviert ist, müssen im Wareneingang Seriennummern aufgenommen werden.")]
        [Column("nSeriennummernVerfolgung", TypeName = "tinyint")]
        public virtual byte SeriennummernVerfolgung
        {
            get { return Get(ref _seriennummernVerfolgung); }
            set { Set(ref _seriennummernVerfolgung, value); }
        }
        
        /// <summary>
        /// Fremdschlüssel auf die Tabelle dbo.tHersteller.
        /// </summary>
        [Description("Fremdschlüssel auf die Tabelle dbo.tHersteller.")]
        [Column("kHersteller", TypeName = "int")]
        public virtual int? HerstellerId
        {
            get { return Get(ref _herstellerId); }
            set { Set(ref _herstellerId, value); }
        }
        
        /// <summary>
        /// Fremdschlüssel auf die Tabelle dbo.tLieferstatus.
        /// </summary>
        [Description("Fremdschlüssel auf die Tabelle dbo.tLieferstatus.")]
        [Column("kLieferStatus", TypeName = "int")]
        public virtual int? LieferStatusId
        {
            get { return Get(ref _lieferStatusId); }
            set { Set(ref _lieferStatusId, value); }
        }
        
        /// <summary>
        /// Masseinheit
        /// </summary>
        [Description("Masseinheit")]
        [Column("kMassEinheit", TypeName = "int")]
        public virtual int? MassEinheitId
        {
            get { return Get(ref _massEinheitId); }
            set { Set(ref _massEinheitId, value); }
        }
        
        /// <summary>
        /// Enthält die Menge der Masseinheit des Artikels
        /// </summary>
        [Description("Enthält die Menge der Masseinheit des Artikels")]
        [DisplayName("MasseinheitMenge")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fMassMenge", TypeName = "decimal")]
        public virtual decimal MassMenge
        {
            get { return Get(ref _massMenge); }
            set { Set(ref _massMenge, value); }
        }
        
        /// <summary>
        /// Grundpreiseinheit
        /// </summary>
        [Description("Grundpreiseinheit")]
        [Column("kGrundPreisEinheit", TypeName = "int")]
        public virtual int? GrundPreisEinheitId
        {
            get { return Get(ref _grundPreisEinheitId); }
            set { Set(ref _grundPreisEinheitId, value); }
        }
        
        /// <summary>
        /// Enthält die Grundpreismenge.
        /// </summary>
        [Description("Enthält die Grundpreismenge.")]
        [Column("fGrundpreisMenge", TypeName = "decimal")]
        public virtual decimal GrundpreisMenge
        {
            get { return Get(ref _grundpreisMenge); }
            set { Set(ref _grundpreisMenge, value); }
        }
        
        /// <summary>
        /// Enthält die Breite des Arikels.
        /// </summary>
        [Description("Enthält die Breite des Arikels.")]
        [DisplayName("Breite")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fBreite", TypeName = "decimal")]
        public virtual decimal Breite
        {
            get { return Get(ref _breite); }
            set { Set(ref _breite, value); }
        }
        
        /// <summary>
        /// Enthält die Höhe des Artikels.
        /// </summary>
        [Description(@" Enthält die Höhe des Artikels.")]
        [DisplayName("Höhe")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fHoehe", TypeName = "decimal")]
        public virtual decimal Hoehe
        {
            get { return Get(ref _hoehe); }
            set { Set(ref _hoehe, value); }
        }
        
        /// <summary>
        /// Enthält die Länge des Artikels.
        /// </summary>
        [Description("Enthält die Länge des Artikels.")]
        [DisplayName("Länge")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.Select | Attributes.VisibleAttributeModes.Search)]
        [Column("fLaenge", TypeName = "decimal")]
        public virtual decimal Laenge
        {
            get { return Get(ref _laenge); }
            set { Set(ref _laenge, value); }
        }
        
        /// <summary>
        /// Referenz auf Verkaufseinheit für Shop2 und Shop3
        /// </summary>
        [Description("Referenz auf Verkaufseinheit für Shop2 und Shop3")]
        [Column("kVPEEinheit", TypeName = "int")]
        public virtual int? VPEEinheitId
        {
            get { return Get(ref _vPEEinheitId); }
            set { Set(ref _vPEEinheitId, value); }
        }
        
        /// <summary>
        /// Gibt an wie viele Liefertage gerechnet werden wenn der Artikel ausverkauft ist.
        /// </summary>
        [Description("Gibt an wie viele Liefertage gerechnet werden wenn der Artikel ausverkauft ist.")]
        [DisplayName("LieferzeitWennAusverkauft")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("nLiefertageWennAusverkauft", TypeName = "int")]
        public virtual int? LiefertageWennAusverkauft
        {
            get { return Get(ref _liefertageWennAusverkauft); }
            set { Set(ref _liefertageWennAusverkauft, value); }
        }
        
        /// <summary>
        /// Verkaufseinheit. Unabhängig von Maßeinheit und Grundpreiseinheit
        /// </summary>
        [Description("Verkaufseinheit. Unabhängig von Maßeinheit und Grundpreiseinheit")]
        [DisplayName("Verkaufsartikel")]
        [Column("kVerkaufsEinheit", TypeName = "int")]
        public virtual int? VerkaufsEinheitId
        {
            get { return Get(ref _verkaufsEinheitId); }
            set { Set(ref _verkaufsEinheitId, value); }
        }
        
        /// <summary>
        /// Enthält das Datum des nächsten verfügbaren Zulaufs.
        /// </summary>
        [Description("Enthält das Datum des nächsten verfügbaren Zulaufs.")]
        [Column("dZulaufVerfuegbarAm", TypeName = "datetime")]
        public virtual DateTime? ZulaufVerfuegbarAm
        {
            get { return Get(ref _zulaufVerfuegbarAm); }
            set { Set(ref _zulaufVerfuegbarAm, value); }
        }
        
        /// <summary>
        /// Gibt an ob die Liefertageberechnung automatisiert erfolgen soll.
        /// </summary>
        [Description("Gibt an ob die Liefertageberechnung automatisiert erfolgen soll.")]
        [Column("nAutomatischeLiefertageberechnung", TypeName = "tinyint")]
        public virtual byte? AutomatischeLiefertageberechnung
        {
            get { return Get(ref _automatischeLiefertageberechnung); }
            set { Set(ref _automatischeLiefertageberechnung, value); }
        }
        
        /// <summary>
        /// Gibt die Bearbeitungszeit für den Artikel an, die auf die Lieferzeit addiert wird.
        /// </summary>
        [Description("Gibt die Bearbeitungszeit für den Artikel an, die auf die Lieferzeit addiert wird.")]
        [DisplayName("Bearbeitungszeit")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.Required | Attributes.VisibleAttributeModes.Select))]
        [Column("nBearbeitungszeit", TypeName = "int")]
        public virtual int? Bearbeitungszeit
        {
            get { return Get(ref _bearbeitungszeit); }
            set { Set(ref _bearbeitungszeit, value); }
        }
        
        [Column("fLetzterEK", TypeName = "decimal")]
        public virtual decimal LetzterEK
        {
            get { return Get(ref _letzterEK); }
            set { Set(ref _letzterEK, value); }
        }
        
        /// <summary>
        /// Veraltetes Feld
        /// </summary>
        [Description("Veraltetes Feld")]
        [Column("dLetzterEK", TypeName = "datetime")]
        public virtual DateTime? DatumLetzterEk
        {
            get { return Get(ref _datumLetzterEk); }
            set { Set(ref _datumLetzterEk, value); }
        }
        
        /// <summary>
        /// Der Benutzer der die letzte Änderung am Artikel durchgeführt hat
        /// </summary>
        [Description("Der Benutzer der die letzte Änderung am Artikel durchgeführt hat")]
        [Column("kBenutzerLetzteAenderung", TypeName = "int")]
        public virtual int? BenutzerLetzteAenderungId
        {
            get { return Get(ref _benutzerLetzteAenderungId); }
            set { Set(ref _benutzerLetzteAenderungId, value); }
        }
        
        /// <summary>
        /// Enthält die Menge des nächsten verfügbaren Zulauf.
        /// </summary>
        [Description("Enthält die Menge des nächsten verfügbaren Zulauf.")]
        [Column("nZulaufVerfuegbarMenge", TypeName = "decimal")]
        public virtual decimal ZulaufVerfuegbarMenge
        {
            get { return Get(ref _zulaufVerfuegbarMenge); }
            set { Set(ref _zulaufVerfuegbarMenge, value); }
        }
        
        [Column("dNeuImSortiment", TypeName = "datetime")]
        public virtual DateTime? NeuImSortiment
        {
            get { return Get(ref _neuImSortiment); }
            set { Set(ref _neuImSortiment, value); }
        }
        
        /// <summary>
        /// Wenn nEbayAbleich == 1 und Artikel (dMod) geändert wurde, werden beim nächsten eBay Abgleich alle Auktionen mit diesem Artikel aktualisiert.
        /// </summary>
        [Description("Wenn nEbayAbleich == 1 und Artikel (dMod) geändert wurde, werden beim nächsten eBay Abgleich alle Auktionen mit diesem Artikel aktualisiert.")]
        [Column("nEbayAbgleich", TypeName = "tinyint")]
        public virtual byte EbayAbgleich
        {
            get { return Get(ref _ebayAbgleich); }
            set { Set(ref _ebayAbgleich, value); }
        }
        
        /// <summary>
        /// Fremdschlüssel auf die Tabelle dbo.tZustand.
        /// </summary>
        [Description("Fremdschlüssel auf die Tabelle dbo.tZustand.")]
        [Column("kZustand", TypeName = "int")]
        public virtual int ZustandId
        {
            get { return Get(ref _zustandId); }
            set { Set(ref _zustandId, value); }
        }
        
        /// <summary>
        /// Enthält die Amazon FNSKU des Artikels
        /// </summary>
        [Description("Enthält die Amazon FNSKU des Artikels")]
        [DisplayName("Amazon FNSKU")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.ResultList))]
        [Column("cAmazonFNSKU", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string AmazonFNSKU
        {
            get { return Get(ref _amazonFNSKU); }
            set { Set(ref _amazonFNSKU, value); }
        }
        
        /// <summary>
        /// Enthält die CYLATRO-Fulfillment Stock Keeping Unit
        /// </summary>
        [Description("Enthält die CYLATRO-Fulfillment Stock Keeping Unit")]
        [DisplayName("CYLATRO-FSKU")]
        [Attributes.Visible(Attributes.VisibleAttributeModes.All & ~ (Attributes.VisibleAttributeModes.New | Attributes.VisibleAttributeModes.ResultList))]
        [Column("cJfsku", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string Jfsku
        {
            get { return Get(ref _jfsku); }
            set { Set(ref _jfsku, value); }
        }
        
        /// <summary>
        /// Ein Wert von 1 bedeutet das Artikel ist ein Karton
        /// </summary>
        [Description("Ein Wert von 1 bedeutet das Artikel ist ein Karton")]
        [Column("nSonderTyp", TypeName = "tinyint")]
        public virtual byte SonderTyp
        {
            get { return Get(ref _sonderTyp); }
            set { Set(ref _sonderTyp, value); }
        }
        
        [Column("nNichtRabattfaehig", TypeName = "tinyint")]
        public virtual byte NichtRabattfaehig
        {
            get { return Get(ref _nichtRabattfaehig); }
            set { Set(ref _nichtRabattfaehig, value); }
        }
        
        [Column("cLabelNamen", TypeName = "nvarchar")]
        public virtual string LabelNamen
        {
            get { return Get(ref _labelNamen); }
            set { Set(ref _labelNamen, value); }
        }
        
        [Column("kDefinition", TypeName = "int")]
        public virtual int? DefinitionId
        {
            get { return Get(ref _definitionId); }
            set { Set(ref _definitionId, value); }
        }
        
        [Column("nIstTeilmengenArtikel", TypeName = "tinyint")]
        public virtual byte IstTeilmengenArtikel
        {
            get { return Get(ref _istTeilmengenArtikel); }
            set { Set(ref _istTeilmengenArtikel, value); }
        }
        
        /// <summary>
        /// Gibt an, ob der Artikel ein Seriennummernartikel ist. 0 = keine Seriennummern. 1 = Seriennummernartikel. 2 = Seriennummernverfolgung. 3 = Lagerplatzgenaue Seriennummern
        /// </summary>
        [Description("Gibt an, ob der Artikel ein Seriennummernartikel ist. 0 = keine Seriennummern. 1 = Seriennummernartikel. 2 = Seriennummernverfolgung. 3 = Lagerplatzgenaue Seriennummern")]
        [Column("nSeriennummernstatus", TypeName = "tinyint")]
        public virtual byte Seriennummernstatus
        {
            get { return Get(ref _seriennummernstatus); }
            set { Set(ref _seriennummernstatus, value); }
        }
        #endregion Public Properties

        #region Copy To Methods
        protected override void CopyTo(EntityBase item)
        {
            if (item == null)
	            return;

            var entity = item as ArtikelEntityBase;
            
            if (entity != null)
            {
                CopyTo(entity);
            }
        }

        protected virtual void CopyTo(ArtikelEntityBase entity)
        {
            {
                entity._id = _id;
                entity._artNr = _artNr;
                entity._vKNetto = _vKNetto;
                entity._uVP = _uVP;
                entity._anmerkung = _anmerkung;
                entity._preisliste = _preisliste;
                entity._aktiv = _aktiv;
                entity._lagerbestand = _lagerbestand;
                entity._mindestbestellmaenge = _mindestbestellmaenge;
                entity._barcode = _barcode;
                entity._topArtikel = _topArtikel;
                entity._inet = _inet;
                entity._delInet = _delInet;
                entity._gewicht = _gewicht;
                entity._neu = _neu;
                entity._lagerArtikel = _lagerArtikel;
                entity._teilbar = _teilbar;
                entity._lagerAktiv = _lagerAktiv;
                entity._lagerKleinerNull = _lagerKleinerNull;
                entity._midestbestand = _midestbestand;
                entity._eKNetto = _eKNetto;
                entity._ebayPreis = _ebayPreis;
                entity._lagerVariation = _lagerVariation;
                entity._delete = _delete;
                entity._mod = _mod;
                entity._packeinheit = _packeinheit;
                entity._vPE = _vPE;
                entity._vPEWert = _vPEWert;
                entity._suchbegriffe = _suchbegriffe;
                entity._taric = _taric;
                entity._herkunftsland = _herkunftsland;
                entity._steuerklasseId = _steuerklasseId;
                entity._erstelldatum = _erstelldatum;
                entity._erscheinungsdatum = _erscheinungsdatum;
                entity._sort = _sort;
                entity._versandklasseId = _versandklasseId;
                entity._artGewicht = _artGewicht;
                entity._hAN = _hAN;
                entity._serie = _serie;
                entity._iSBN = _iSBN;
                entity._uNNummer = _uNNummer;
                entity._gefahrnr = _gefahrnr;
                entity._aSIN = _aSIN;
                entity._eigenschaftKombiId = _eigenschaftKombiId;
                entity._vaterArtikelId = _vaterArtikelId;
                entity._istVater = _istVater;
                entity._istMindestbestand = _istMindestbestand;
                entity._abnahmeintervall = _abnahmeintervall;
                entity._stuecklisteId = _stuecklisteId;
                entity._uPC = _uPC;
                entity._warengruppeId = _warengruppeId;
                entity._ePID = _ePID;
                entity._mHD = _mHD;
                entity._charge = _charge;
                entity._nichtBestellbar = _nichtBestellbar;
                entity._amazonVK = _amazonVK;
                entity._pufferTyp = _pufferTyp;
                entity._puffer = _puffer;
                entity._prozentualePreisStaffelAktiv = _prozentualePreisStaffelAktiv;
                entity._seriennummernVerfolgung = _seriennummernVerfolgung;
                entity._herstellerId = _herstellerId;
                entity._lieferStatusId = _lieferStatusId;
                entity._massEinheitId = _massEinheitId;
                entity._massMenge = _massMenge;
                entity._grundPreisEinheitId = _grundPreisEinheitId;
                entity._grundpreisMenge = _grundpreisMenge;
                entity._breite = _breite;
                entity._hoehe = _hoehe;
                entity._laenge = _laenge;
                entity._vPEEinheitId = _vPEEinheitId;
                entity._liefertageWennAusverkauft = _liefertageWennAusverkauft;
                entity._verkaufsEinheitId = _verkaufsEinheitId;
                entity._zulaufVerfuegbarAm = _zulaufVerfuegbarAm;
                entity._automatischeLiefertageberechnung = _automatischeLiefertageberechnung;
                entity._bearbeitungszeit = _bearbeitungszeit;
                entity._letzterEK = _letzterEK;
                entity._datumLetzterEk = _datumLetzterEk;
                entity._benutzerLetzteAenderungId = _benutzerLetzteAenderungId;
                entity._zulaufVerfuegbarMenge = _zulaufVerfuegbarMenge;
                entity._neuImSortiment = _neuImSortiment;
                entity._ebayAbgleich = _ebayAbgleich;
                entity._zustandId = _zustandId;
                entity._amazonFNSKU = _amazonFNSKU;
                entity._jfsku = _jfsku;
                entity._sonderTyp = _sonderTyp;
                entity._nichtRabattfaehig = _nichtRabattfaehig;
                entity._labelNamen = _labelNamen;
                entity._definitionId = _definitionId;
                entity._istTeilmengenArtikel = _istTeilmengenArtikel;
                entity._seriennummernstatus = _seriennummernstatus;
            }
        }
        #endregion Copy To Methods

        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tArtikel = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tArtikel", new string[] {"kArtikel"});

            public static readonly CYLATRO.Database.Structure.UniqueConstraint UQ_dbo_tArtikel_cArtNr = new CYLATRO.Database.Structure.UniqueConstraint("UQ_dbo_tArtikel_cArtNr", new string[] {"cArtNr"});
        }
    }
}
