namespace CYLATRO.Database.Entities.Amazon
{
    using CYLATRO.Database;
    using CYLATRO.Domain.Base;
    using cylatroTools;
    using log4net;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;

    /// <summary>
    /// History der Abgleichsbestandsdaten
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Description("History der Abgleichsbestandsdaten")]
    [Table("tAbgleichBestandHistory", Schema = "Amazon")]
    public class AbgleichBestandHistoryEntityBase : EntityBase
    {
        #region Constructors

        public AbgleichBestandHistoryEntityBase()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Pk der Tabelle
        /// </summary>
        [Column("kAbgleichBestandHistory", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Description("Pk der Tabelle")]
        public virtual int Id
        {
            get { return _id; }
            set { SetScalar(out _id, value, "Id"); }
        }

        /// <summary>
        /// SellerSku des Amazonangebots
        /// </summary>
        [Column("cSellerSku", TypeName = "nvarchar")]
        [Description("SellerSku des Amazonangebots")]
        [MaxLength(100)]
        public virtual string SellerSku
        {
            get { return _sellerSku; }
            set { SetScalar(out _sellerSku, value, "SellerSku"); }
        }

        /// <summary>
        /// Id des Amazonbenutzers
        /// </summary>
        [Column("kUser", TypeName = "int")]
        [Description("Id des Amazonbenutzers")]
        public virtual int UserId
        {
            get { return _userId; }
            set { SetScalar(out _userId, value, "UserId"); }
        }

        /// <summary>
        /// Id des Artikels zum Amazonangebot, falls es gemappt ist
        /// </summary>
        [Column("kArtikel", TypeName = "int")]
        [Description("Id des Artikels zum Amazonangebot, falls es gemappt ist")]
        public virtual int? ArtikelId
        {
            get { return _artikelId; }
            set { SetScalar(out _artikelId, value, "ArtikelId"); }
        }

        /// <summary>
        /// Verfuegbarer Bestand des Artikels
        /// </summary>
        [Column("fVerfuegbar", TypeName = "decimal")]
        [Description("Verfuegbarer Bestand des Artikels")]
        public virtual decimal Verfuegbar
        {
            get { return _verfuegbar; }
            set { SetScalar(out _verfuegbar, value, "Verfuegbar"); }
        }

        /// <summary>
        /// Verfuegbarer Bestand des Artikels abzueglich Puffer
        /// </summary>
        [Column("fVerfuegbarExtern", TypeName = "decimal")]
        [Description("Verfuegbarer Bestand des Artikels abzueglich Puffer")]
        public virtual decimal VerfuegbarExtern
        {
            get { return _verfuegbarExtern; }
            set { SetScalar(out _verfuegbarExtern, value, "VerfuegbarExtern"); }
        }

        /// <summary>
        /// Maximaler Bestand des Amazonangebots
        /// </summary>
        [Column("nMaxBestand", TypeName = "int")]
        [Description("Maximaler Bestand des Amazonangebots")]
        public virtual int? MaxBestand
        {
            get { return _maxBestand; }
            set { SetScalar(out _maxBestand, value, "MaxBestand"); }
        }

        /// <summary>
        /// Externer Bestand des Amazonangebots
        /// </summary>
        [Column("nBestandExtern", TypeName = "decimal")]
        [Description("Externer Bestand des Amazonangebots")]
        public virtual decimal? BestandExtern
        {
            get { return _bestandExtern; }
            set { SetScalar(out _bestandExtern, value, "BestandExtern"); }
        }

        /// <summary>
        /// Menge des Amazonangebots
        /// </summary>
        [Column("nQuantity", TypeName = "int")]
        [Description("Menge des Amazonangebots")]
        public virtual int? Quantity
        {
            get { return _quantity; }
            set { SetScalar(out _quantity, value, "Quantity"); }
        }

        /// <summary>
        /// PlattformId des Amazonangebots
        /// </summary>
        [Column("kPlattform", TypeName = "int")]
        [Description("PlattformId des Amazonangebots")]
        public virtual int PlattformId
        {
            get { return _plattformId; }
            set { SetScalar(out _plattformId, value, "PlattformId"); }
        }

        /// <summary>
        /// Bearbeitungszeit des Artikels, verrechnet mit Bearbeitungsaufschlag des Amazonbenutzers
        /// </summary>
        [Column("nBearbeitungszeitExtern", TypeName = "int")]
        [Description("Bearbeitungszeit des Artikels, verrechnet mit Bearbeitungsaufschlag des Amazonbenutzers")]
        public virtual int? BearbeitungszeitExtern
        {
            get { return _bearbeitungszeitExtern; }
            set { SetScalar(out _bearbeitungszeitExtern, value, "BearbeitungszeitExtern"); }
        }

        /// <summary>
        /// Maximaler Bestand des Amazonangebots im Abgleich
        /// </summary>
        [Column("nMaxBestandAbgleich", TypeName = "decimal")]
        [Description("Maximaler Bestand des Amazonangebots im Abgleich")]
        public virtual decimal? MaxBestandAbgleich
        {
            get { return _maxBestandAbgleich; }
            set { SetScalar(out _maxBestandAbgleich, value, "MaxBestandAbgleich"); }
        }

        /// <summary>
        /// Fulfillmentchannel des Amazonangebots im Abgleich
        /// </summary>
        [Column("cFulfillmentChannel", TypeName = "nvarchar")]
        [Description("Fulfillmentchannel des Amazonangebots im Abgleich")]
        [MaxLength(20)]
        public virtual string FulfillmentChannel
        {
            get { return _fulfillmentChannel; }
            set { SetScalar(out _fulfillmentChannel, value, "FulfillmentChannel"); }
        }

        /// <summary>
        /// Restockdate des Amazonangebots im Abgleich
        /// </summary>
        [Column("dRestockDate", TypeName = "datetime2")]
        [Description("Restockdate des Amazonangebots im Abgleich")]
        public virtual DateTime? RestockDate
        {
            get { return _restockDate; }
            set { SetScalar(out _restockDate, value, "RestockDate"); }
        }

        /// <summary>
        /// Gibt an, ob die Bearbeitungszeit im Abgleich automatisch ermittelt wurde
        /// </summary>
        [Column("nBearbeitungsZeitAutomatischErmittelt", TypeName = "int")]
        [Description("Gibt an, ob die Bearbeitungszeit im Abgleich automatisch ermittelt wurde")]
        public virtual int? BearbeitungsZeitAutomatischErmittelt
        {
            get { return _bearbeitungsZeitAutomatischErmittelt; }
            set { SetScalar(out _bearbeitungsZeitAutomatischErmittelt, value, "BearbeitungsZeitAutomatischErmittelt"); }
        }

        /// <summary>
        /// Erstelldatum des Logeintrags
        /// </summary>
        [Column("dErstellt", TypeName = "datetime2")]
        [Description("Erstelldatum des Logeintrags")]
        public virtual DateTime Erstellt
        {
            get { return _erstellt; }
            set { SetScalar(out _erstellt, value, "Erstellt"); }
        }

        #endregion Properties

        #region Methods

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                AbgleichBestandHistoryEntityBase t = item as AbgleichBestandHistoryEntityBase;
                if (t != null && t != null)
                {
                    CopyTo(t);
                }
            }
        }

        protected virtual void CopyTo(AbgleichBestandHistoryEntityBase entity)
        {
            entity._id = this._id;
            entity._sellerSku = this._sellerSku;
            entity._userId = this._userId;
            entity._artikelId = this._artikelId;
            entity._verfuegbar = this._verfuegbar;
            entity._verfuegbarExtern = this._verfuegbarExtern;
            entity._maxBestand = this._maxBestand;
            entity._bestandExtern = this._bestandExtern;
            entity._quantity = this._quantity;
            entity._plattformId = this._plattformId;
            entity._bearbeitungszeitExtern = this._bearbeitungszeitExtern;
            entity._maxBestandAbgleich = this._maxBestandAbgleich;
            entity._fulfillmentChannel = this._fulfillmentChannel;
            entity._restockDate = this._restockDate;
            entity._bearbeitungsZeitAutomatischErmittelt = this._bearbeitungsZeitAutomatischErmittelt;
            entity._erstellt = this._erstellt;
        }

        #endregion Methods

        #region Fields

        protected int _id;
        protected string _sellerSku;
        protected int _userId;
        protected int? _artikelId;
        protected decimal _verfuegbar;
        protected decimal _verfuegbarExtern;
        protected int? _maxBestand;
        protected decimal? _bestandExtern;
        protected int? _quantity;
        protected int _plattformId;
        protected int? _bearbeitungszeitExtern;
        protected decimal? _maxBestandAbgleich;
        protected string _fulfillmentChannel;
        protected DateTime? _restockDate;
        protected int? _bearbeitungsZeitAutomatischErmittelt;
        protected DateTime _erstellt;

        #endregion Fields

        public static class Constraints
        {
            #region Primary Key Constraints

            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_Amazon_tAbgleichBestandHistory = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_Amazon_tAbgleichBestandHistory", new string[]{"kAbgleichBestandHistory"});

            #endregion Primary Key Constraints
        }
    }
}
