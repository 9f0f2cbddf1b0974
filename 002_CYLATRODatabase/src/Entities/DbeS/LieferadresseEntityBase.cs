using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using cylatroTools;
using cylatroTools.Attributes;

using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.DbeS
{
    /// <summary>
    /// Schema: DbeS
    /// Table: tLieferadresse
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode, Table("tLieferadresse", Schema="DbeS")]
    public class LieferadresseEntityBase : EntityBase
    {
	#region Initialization

        public LieferadresseEntityBase() { }

        protected int _inetBestellungId;
        protected int _shopId;
        protected int _id;
        protected int? _inetKundeId;
        protected string _anrede;
        protected string _vorname;
        protected string _nachname;
        protected string _titel;
        protected string _firma;
        protected string _zusatz;
        protected string _strasse;
        protected string _adressZusatz;
        protected string _pLZ;
        protected string _ort;
        protected string _bundesland;
        protected string _land;
        protected string _landISO;
        protected string _tel;
        protected string _mobil;
        protected string _fax;
        protected string _mail;
	#endregion
        #region Properties

		
		
        /// <summary>
        /// PK Bestellung
        /// datatype: int
        /// </summary>
        [Column("kInetBestellung", TypeName="int")]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual System.Int32 InetBestellungId
        {
            get { return Get(_inetBestellungId); }
            set { Set(ref _inetBestellungId, value); }
        }
		
        /// <summary>
        /// kShop
        /// datatype: int
        /// </summary>
        [Column("kShop", TypeName="int")]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual System.Int32 ShopId
        {
            get { return Get(_shopId); }
            set { Set(ref _shopId, value); }
        }
		
        /// <summary>
        /// ID der Lieferadresse
        /// datatype: int
        /// </summary>
        [Column("kLieferadresse", TypeName="int")]
        public virtual System.Int32 Id
        {
            get { return Get(_id); }
            set { Set(ref _id, value); }
        }
		
        /// <summary>
        /// FK Kunde
        /// datatype: int
        /// </summary>
        [Column("kInetKunde", TypeName="int")]
        public virtual System.Nullable<System.Int32> InetKundeId
        {
            get { return Get(_inetKundeId); }
            set { Set(ref _inetKundeId, value); }
        }
		
        /// <summary>
        /// Anrede des Kunden
        /// datatype: nvarchar[30]
        /// </summary>
        [Column("cAnrede", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual System.String Anrede
        {
            get { return Get(_anrede); }
            set { Set(ref _anrede, value); }
        }
		
        /// <summary>
        /// Vorname des Kunden
        /// datatype: nvarchar[255]
        /// </summary>
        [Column("cVorname", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String Vorname
        {
            get { return Get(_vorname); }
            set { Set(ref _vorname, value); }
        }
		
        /// <summary>
        /// Nachname des Kunden
        /// datatype: nvarchar[255]
        /// </summary>
        [Column("cNachname", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String Nachname
        {
            get { return Get(_nachname); }
            set { Set(ref _nachname, value); }
        }
		
        /// <summary>
        /// Titel des Kunden
        /// datatype: nvarchar[64]
        /// </summary>
        [Column("cTitel", TypeName="nvarchar")]
        [MaxLength(64)]
        public virtual System.String Titel
        {
            get { return Get(_titel); }
            set { Set(ref _titel, value); }
        }
		
        /// <summary>
        /// Firmenname des Kunden
        /// datatype: nvarchar[128]
        /// </summary>
        [Column("cFirma", TypeName="nvarchar")]
        [MaxLength(128)]
        public virtual System.String Firma
        {
            get { return Get(_firma); }
            set { Set(ref _firma, value); }
        }
		
        /// <summary>
        /// Firmenzusatz des Kunden
        /// datatype: nvarchar[60]
        /// </summary>
        [Column("cZusatz", TypeName="nvarchar")]
        [MaxLength(60)]
        public virtual System.String Zusatz
        {
            get { return Get(_zusatz); }
            set { Set(ref _zusatz, value); }
        }
		
        /// <summary>
        /// Straße des Kunden
        /// datatype: nvarchar[255]
        /// </summary>
        [Column("cStrasse", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String Strasse
        {
            get { return Get(_strasse); }
            set { Set(ref _strasse, value); }
        }
		
        /// <summary>
        /// Adresszusatz des Kunden
        /// datatype: nvarchar[255]
        /// </summary>
        [Column("cAdressZusatz", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String AdressZusatz
        {
            get { return Get(_adressZusatz); }
            set { Set(ref _adressZusatz, value); }
        }
		
        /// <summary>
        /// Postleitzahl des Kunden
        /// datatype: nvarchar[20]
        /// </summary>
        [Column("cPLZ", TypeName="nvarchar")]
        [MaxLength(20)]
        public virtual System.String PLZ
        {
            get { return Get(_pLZ); }
            set { Set(ref _pLZ, value); }
        }
		
        /// <summary>
        /// Ort des Kunden
        /// datatype: nvarchar[255]
        /// </summary>
        [Column("cOrt", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String Ort
        {
            get { return Get(_ort); }
            set { Set(ref _ort, value); }
        }
		
        /// <summary>
        /// Bundesland des Kunden
        /// datatype: nvarchar[255]
        /// </summary>
        [Column("cBundesland", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String Bundesland
        {
            get { return Get(_bundesland); }
            set { Set(ref _bundesland, value); }
        }
		
        /// <summary>
        /// Land des Kunden
        /// datatype: nvarchar[255]
        /// </summary>
        [Column("cLand", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String Land
        {
            get { return Get(_land); }
            set { Set(ref _land, value); }
        }
		
        /// <summary>
        /// ISO 3166 Landcode des Kunden
        /// datatype: nvarchar[5]
        /// </summary>
        [Column("cLandISO", TypeName="nvarchar")]
        [MaxLength(5)]
        public virtual System.String LandISO
        {
            get { return Get(_landISO); }
            set { Set(ref _landISO, value); }
        }
		
        /// <summary>
        /// Telefon des Kunden
        /// datatype: nvarchar[45]
        /// </summary>
        [Column("cTel", TypeName="nvarchar")]
        [MaxLength(45)]
        public virtual System.String Tel
        {
            get { return Get(_tel); }
            set { Set(ref _tel, value); }
        }
		
        /// <summary>
        /// Mobil des Kunden
        /// datatype: nvarchar[30]
        /// </summary>
        [Column("cMobil", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual System.String Mobil
        {
            get { return Get(_mobil); }
            set { Set(ref _mobil, value); }
        }
		
        /// <summary>
        /// Fax des Kunden
        /// datatype: nvarchar[45]
        /// </summary>
        [Column("cFax", TypeName="nvarchar")]
        [MaxLength(45)]
        public virtual System.String Fax
        {
            get { return Get(_fax); }
            set { Set(ref _fax, value); }
        }
		
        /// <summary>
        /// E-Mail des Kunden
        /// datatype: nvarchar[255]
        /// </summary>
        [Column("cMail", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String Mail
        {
            get { return Get(_mail); }
            set { Set(ref _mail, value); }
        }
	#endregion

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_DbeS_tLieferadresse = new PrimaryKeyConstraint("PK_DbeS_tLieferadresse", new[] { "kInetBestellung", "kShop" });
		}

	#region Copy

		protected override void CopyTo(EntityBase item)
		{			
			if(item != null)
			{
				var entity = item as LieferadresseEntityBase;
				if(entity != null)
					CopyTo(entity);
			}
		}

		protected virtual void CopyTo(LieferadresseEntityBase entity)
        {
            entity._inetBestellungId = this._inetBestellungId;
            entity._shopId = this._shopId;
            entity._id = this._id;
            entity._inetKundeId = this._inetKundeId;
            entity._anrede = this._anrede;
            entity._vorname = this._vorname;
            entity._nachname = this._nachname;
            entity._titel = this._titel;
            entity._firma = this._firma;
            entity._zusatz = this._zusatz;
            entity._strasse = this._strasse;
            entity._adressZusatz = this._adressZusatz;
            entity._pLZ = this._pLZ;
            entity._ort = this._ort;
            entity._bundesland = this._bundesland;
            entity._land = this._land;
            entity._landISO = this._landISO;
            entity._tel = this._tel;
            entity._mobil = this._mobil;
            entity._fax = this._fax;
            entity._mail = this._mail;
        }

	#endregion
	}
}
