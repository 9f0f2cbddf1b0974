namespace CYLATRO.Database.Entities.DbeS
{
	using CYLATRO.Database;
	using CYLATRO.Database.Structure;
	using CYLATRO.Domain.Base;
	using CYLATRO.Shared;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System;
	using System.Data.SqlClient;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.CodeDom.Compiler;


	[Table("tRechnungadresse", Schema = "DbeS")]
	/// <summary>
    /// Entität für RechnungadresseEntityBase
    /// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class RechnungadresseEntityBase : EntityBase
	{
	
	#region protected field members

		/// <summary>Backingfield für InetBestellungId</summary>
		protected int _inetBestellungId;
		/// <summary>Backingfield für ShopId</summary>
		protected int _shopId;
		/// <summary>Backingfield für Id</summary>
		protected int _id;
		/// <summary>Backingfield für InetKundeId</summary>
		protected Nullable<int> _inetKundeId;
		/// <summary>Backingfield für Anrede</summary>
		protected string _anrede;
		/// <summary>Backingfield für Titel</summary>
		protected string _titel;
		/// <summary>Backingfield für Vorname</summary>
		protected string _vorname;
		/// <summary>Backingfield für Nachname</summary>
		protected string _nachname;
		/// <summary>Backingfield für Firma</summary>
		protected string _firma;
		/// <summary>Backingfield für Zusatz</summary>
		protected string _zusatz;
		/// <summary>Backingfield für Strasse</summary>
		protected string _strasse;
		/// <summary>Backingfield für AdressZusatz</summary>
		protected string _adressZusatz;
		/// <summary>Backingfield für PLZ</summary>
		protected string _pLZ;
		/// <summary>Backingfield für Ort</summary>
		protected string _ort;
		/// <summary>Backingfield für Bundesland</summary>
		protected string _bundesland;
		/// <summary>Backingfield für Land</summary>
		protected string _land;
		/// <summary>Backingfield für LandISO</summary>
		protected string _landISO;
		/// <summary>Backingfield für Tel</summary>
		protected string _tel;
		/// <summary>Backingfield für Mobil</summary>
		protected string _mobil;
		/// <summary>Backingfield für Fax</summary>
		protected string _fax;
		/// <summary>Backingfield für USTID</summary>
		protected string _uSTID;
		/// <summary>Backingfield für WWW</summary>
		protected string _wWW;
		/// <summary>Backingfield für Mail</summary>
		protected string _mail;
		#endregion

	#region Public Properties

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("kInetBestellung", TypeName="int"), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int InetBestellungId
		{
			get { return Get(_inetBestellungId); }
			set { Set(ref _inetBestellungId, value, "InetBestellungId"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("kShop", TypeName="int"), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int ShopId
		{
			get { return Get(_shopId); }
			set { Set(ref _shopId, value, "ShopId"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("kRechnungadresse", TypeName="int")]
		public virtual int Id
		{
			get { return Get(_id); }
			set { Set(ref _id, value, "Id"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("kInetKunde", TypeName="int")]
		public virtual Nullable<int> InetKundeId
		{
			get { return Get(_inetKundeId); }
			set { Set(ref _inetKundeId, value, "InetKundeId"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cAnrede", TypeName="nvarchar"), MaxLength(30)]
		public virtual string Anrede
		{
			get { return Get(_anrede); }
			set { Set(ref _anrede, value, "Anrede"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cTitel", TypeName="nvarchar"), MaxLength(64)]
		public virtual string Titel
		{
			get { return Get(_titel); }
			set { Set(ref _titel, value, "Titel"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cVorname", TypeName="nvarchar"), MaxLength(255)]
		public virtual string Vorname
		{
			get { return Get(_vorname); }
			set { Set(ref _vorname, value, "Vorname"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cNachname", TypeName="nvarchar"), MaxLength(255)]
		public virtual string Nachname
		{
			get { return Get(_nachname); }
			set { Set(ref _nachname, value, "Nachname"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cFirma", TypeName="nvarchar"), MaxLength(128)]
		public virtual string Firma
		{
			get { return Get(_firma); }
			set { Set(ref _firma, value, "Firma"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cZusatz", TypeName="nvarchar"), MaxLength(60)]
		public virtual string Zusatz
		{
			get { return Get(_zusatz); }
			set { Set(ref _zusatz, value, "Zusatz"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cStrasse", TypeName="nvarchar"), MaxLength(255)]
		public virtual string Strasse
		{
			get { return Get(_strasse); }
			set { Set(ref _strasse, value, "Strasse"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cAdressZusatz", TypeName="nvarchar"), MaxLength(255)]
		public virtual string AdressZusatz
		{
			get { return Get(_adressZusatz); }
			set { Set(ref _adressZusatz, value, "AdressZusatz"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cPLZ", TypeName="nvarchar"), MaxLength(20)]
		public virtual string PLZ
		{
			get { return Get(_pLZ); }
			set { Set(ref _pLZ, value, "PLZ"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cOrt", TypeName="nvarchar"), MaxLength(255)]
		public virtual string Ort
		{
			get { return Get(_ort); }
			set { Set(ref _ort, value, "Ort"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cBundesland", TypeName="nvarchar"), MaxLength(255)]
		public virtual string Bundesland
		{
			get { return Get(_bundesland); }
			set { Set(ref _bundesland, value, "Bundesland"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cLand", TypeName="nvarchar"), MaxLength(255)]
		public virtual string Land
		{
			get { return Get(_land); }
			set { Set(ref _land, value, "Land"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cLandISO", TypeName="nvarchar"), MaxLength(5)]
		public virtual string LandISO
		{
			get { return Get(_landISO); }
			set { Set(ref _landISO, value, "LandISO"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cTel", TypeName="nvarchar"), MaxLength(45)]
		public virtual string Tel
		{
			get { return Get(_tel); }
			set { Set(ref _tel, value, "Tel"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cMobil", TypeName="nvarchar"), MaxLength(30)]
		public virtual string Mobil
		{
			get { return Get(_mobil); }
			set { Set(ref _mobil, value, "Mobil"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cFax", TypeName="nvarchar"), MaxLength(45)]
		public virtual string Fax
		{
			get { return Get(_fax); }
			set { Set(ref _fax, value, "Fax"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cUSTID", TypeName="nvarchar"), MaxLength(20)]
		public virtual string USTID
		{
			get { return Get(_uSTID); }
			set { Set(ref _uSTID, value, "USTID"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cWWW", TypeName="nvarchar"), MaxLength(255)]
		public virtual string WWW
		{
			get { return Get(_wWW); }
			set { Set(ref _wWW, value, "WWW"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cMail", TypeName="nvarchar"), MaxLength(255)]
		public virtual string Mail
		{
			get { return Get(_mail); }
			set { Set(ref _mail, value, "Mail"); }
		}
		#endregion

		/// <summary>Kopiert die Werte der Entität in die angegebene Enität</summary>
		/// <param name="item">Die Instanz von <see cref="RechnungadresseEntityBase"/> in die kopiert werden soll</param>
		protected override void CopyTo(EntityBase item)
		{
			if(item != null)
			{
				var entity = item as RechnungadresseEntityBase;
				if (entity != null && entity != null)
				{
					this.CopyTo(entity);
				}
			}
		}

		/// <summary>Kopiert die Werte der Entität in die angegebene Enität</summary>
		/// <param name="entity">Die Instanz von <see cref="RechnungadresseEntityBase"/> in die kopiert werden soll</param>
		protected virtual void CopyTo(RechnungadresseEntityBase entity)
		{
			entity._inetBestellungId = this._inetBestellungId;
			entity._shopId = this._shopId;
			entity._id = this._id;
			entity._inetKundeId = this._inetKundeId;
			entity._anrede = this._anrede;
			entity._titel = this._titel;
			entity._vorname = this._vorname;
			entity._nachname = this._nachname;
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
			entity._uSTID = this._uSTID;
			entity._wWW = this._wWW;
			entity._mail = this._mail;
		}
		
		/// <summary>Standardkonstruktor da Standardkonstruktoren bei Entitäten einen schnelleren Entitätsbezug ermöglichen</summary>
		public RechnungadresseEntityBase()
		{}

		public static class Constraints 
		{
			public static readonly PrimaryKeyConstraint PK_DbeS_tRechnungadresse = new PrimaryKeyConstraint("PK_DbeS_tRechnungadresse", new string[] {"kInetBestellung","kShop"});
		}
	}
}
