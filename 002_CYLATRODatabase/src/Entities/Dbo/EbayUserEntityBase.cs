using System;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Converter;

namespace CYLATRO.Database.Entities.Dbo
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using cylatroTools.Attributes;

    #region EbayUserEntityBase Documentation
    /// <summary>
    /// Object representation of Entity <c><b>dbo.ebay_user</b></c>. <br />
    /// </summary>
    [Table("ebay_user", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    #endregion
    public class EbayUserEntityBase: EntityBase
    {
        protected System.Int32 _ebayuserId;
        protected System.String _login;
        protected System.String _passwort;
        protected System.Int32 _siteId;
        protected System.String _name;
        protected System.String _umgebung;
        protected System.Int32? _firmaId;
        protected System.Byte? _sonderRegel;
        protected System.Byte? _ebayPayment;
        protected System.Byte _outOfStockControl = 0;
        protected System.DateTime? _letzterBestellabgleich;
        protected System.String _ebayUsername;
        protected System.DateTime? _letzerEbayAbgleich;
        protected System.Byte _lagerbestaendeAendern = 0;

        
        #region Constructors
        
        public EbayUserEntityBase() : base() {}

        #endregion

        #region Properties

        /// <summary>
        /// Property for <c><b>kEbayuser</b></c> (<c><b>int</b></c>).
        /// </summary>
        [Column("kEbayuser", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		[Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
        public virtual System.Int32 EbayuserId
        {
            get => Get(_ebayuserId);
            set => Set(ref _ebayuserId, value);
        }

        /// <summary>
        /// Property for <c><b>Login</b></c> (<c><b>nvarchar(40)</b></c>).
        /// </summary>
        [Column("Login", TypeName="nvarchar")]
		[MaxLength(40)]
		[Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
        public virtual System.String Login
        {
            get => Get(_login);
            set => Set(ref _login, value);
        }

        /// <summary>
        /// Property for <c><b>Passwort</b></c> (<c><b>nvarchar(255)</b></c>).
        /// </summary>
        [Column("Passwort", TypeName="nvarchar")]
		[MaxLength(255)]
		[Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
		[CYLATRO.Database.Annotations.Converter(typeof(ObfuscationConverter))]
        public virtual System.String Passwort
        {
            get => Get(_passwort);
            set => Set(ref _passwort, value);
        }

        /// <summary>
        /// Property for <c><b>SiteId</b></c> (<c><b>int</b></c>).
        /// </summary>
        [Column("SiteId", TypeName="int")]
		[Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
        public virtual System.Int32 SiteId
        {
            get => Get(_siteId);
            set => Set(ref _siteId, value);
        }

        /// <summary>
        /// Property for <c><b>Name</b></c> (<c><b>nvarchar(40)</b></c>).
        /// </summary>
        [Column("Name", TypeName="nvarchar")]
		[MaxLength(40)]
		[Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
        public virtual System.String Name
        {
            get => Get(_name);
            set => Set(ref _name, value);
        }

        /// <summary>
        /// Property for <c><b>Umgebung</b></c> (<c><b>nvarchar(30)</b></c>).
        /// </summary>
        [Column("Umgebung", TypeName="nvarchar")]
		[MaxLength(30)]
		[Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
        public virtual System.String Umgebung
        {
            get => Get(_umgebung);
            set => Set(ref _umgebung, value);
        }

        /// <summary>
        /// Property for <c><b>kFirma</b></c> (<c><b>int</b></c>).
        /// </summary>
        [Column("kFirma", TypeName="int")]
        [Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
        public virtual System.Int32? FirmaId
        {
            get => Get(_firmaId);
            set => Set(ref _firmaId, value);
        }

        /// <summary>
        /// Property for <c><b>nSonderRegel</b></c> (<c><b>tinyint</b></c>).
        /// </summary>
        [Column("nSonderRegel", TypeName="tinyint")]
		[Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
        public virtual System.Byte? SonderRegel
        {
            get => Get(_sonderRegel);
            set => Set(ref _sonderRegel, value);
        }

        /// <summary>
        /// Property for <c><b>nEbayPayment</b></c> (<c><b>tinyint</b></c>).
        /// </summary>
        [Column("nEbayPayment", TypeName="tinyint")]
        [Visible(VisibleAttributeModes.ADMIN_READ | VisibleAttributeModes.DESIGNER_READ | VisibleAttributeModes.PLUGIN_READ)]
        public virtual System.Byte? EbayPayment
        {
            get => Get(_ebayPayment);
            set => Set(ref _ebayPayment, value);
        }

        /// <summary>
        /// Property for <c><b>nOutOfStockControl</b></c> (<c><b>tinyint</b></c>).
        /// </summary>
        [Column("nOutOfStockControl", TypeName="tinyint")]
        public virtual System.Byte OutOfStockControl
        {
            get => Get(_outOfStockControl);
            set => Set(ref _outOfStockControl, value);
        }

        /// <summary>
        /// Property for <c><b>dLetzterBestellabgleich</b></c> (<c><b>datetime</b></c>).
        /// </summary>
        [Column("dLetzterBestellabgleich", TypeName="datetime")]
        public virtual System.DateTime? LetzterBestellabgleich
        {
            get => Get(_letzterBestellabgleich);
            set => Set(ref _letzterBestellabgleich, value);
        }

        /// <summary>
        /// Property for <c><b>cEbayUsername</b></c> (<c><b>nvarchar(100)</b></c>).
        /// </summary>
        [Column("cEbayUsername", TypeName="nvarchar")]
		[MaxLength(100)]
        public virtual System.String EbayUsername
        {
            get => Get(_ebayUsername);
            set => Set(ref _ebayUsername, value);
        }

        /// <summary>
        /// Property for <c><b>dLetzerEbayAbgleich</b></c> (<c><b>datetime</b></c>).
        /// </summary>
        [Column("dLetzerEbayAbgleich", TypeName="datetime")]
        public virtual System.DateTime? LetzerEbayAbgleich
        {
            get => Get(_letzerEbayAbgleich);
            set => Set(ref _letzerEbayAbgleich, value);
        }

        /// <summary>
        /// Property for <c><b>nLagerbestaendeAendern</b></c> (<c><b>tinyint</b></c>).
        /// </summary>
        [Column("nLagerbestaendeAendern", TypeName="tinyint")]
        public virtual System.Byte LagerbestaendeAendern
        {
            get => Get(_lagerbestaendeAendern);
            set => Set(ref _lagerbestaendeAendern, value);
        }
        #endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item == null) return;
            
            var entity = item as EbayUserEntityBase;
            if (entity == null) return;
            
            this.CopyTo(entity);
        }
        
        protected virtual void CopyTo(EbayUserEntityBase entity)
        {
            entity._ebayuserId = this._ebayuserId;
            entity._login = this._login;
            entity._passwort = this._passwort;
            entity._siteId = this._siteId;
            entity._name = this._name;
            entity._umgebung = this._umgebung;
            entity._firmaId = this._firmaId;
            entity._sonderRegel = this._sonderRegel;
            entity._ebayPayment = this._ebayPayment;
            entity._outOfStockControl = this._outOfStockControl;
            entity._letzterBestellabgleich = this._letzterBestellabgleich;
            entity._ebayUsername = this._ebayUsername;
            entity._letzerEbayAbgleich = this._letzerEbayAbgleich;
            entity._lagerbestaendeAendern = this._lagerbestaendeAendern;
        }
                
        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_ebay_user = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_ebay_user", "kEbayuser");
        }
    }   
}
