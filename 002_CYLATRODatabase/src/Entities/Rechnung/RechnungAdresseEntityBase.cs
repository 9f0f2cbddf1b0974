using System;
using CYLATRO.Domain.Base;
using CYLATRO.Database.Structure;
using CYLATRO.Database.Entities.Rechnung;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Rechnung
{
	/// <summary>
	/// Represents the datatable [Rechnung].[tRechnungAdresse] of the database.
	/// </summary>
	[Table("tRechnungAdresse", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungAdresseEntityBase : EntityBase
	{
		#region Constraints

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungAdresse = new PrimaryKeyConstraint("PK_Rechnung_tRechnungAdresse", "kRechnung", "nTyp");
		}

		#endregion

		#region Fields

		protected int _rechnungId;
		protected Int32? _kundeId;
		protected String _firma;
		protected String _anrede;
		protected String _titel;
		protected String _vorname;
		protected String _name;
		protected String _strasse;
		protected String _pLZ;
		protected String _ort;
		protected String _land;
		protected String _tel;
		protected String _zusatz;
		protected String _adresszusatz;
		protected String _postID;
		protected String _mobil;
		protected String _mail;
		protected String _fax;
		protected String _bundesland;
		protected String _iSO;
		protected Boolean? _zolldokumenteErforderlich;
		protected Byte _typ;

		#endregion

		#region Properties

		/// <summary>
		/// ID: kRechnung
		/// </summary>
		[Column("kRechnung", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Int32 RechnungId
		{
			get { return Get(_rechnungId); }
			set { Set(ref _rechnungId, value); }
		}

		/// <summary>
		/// ID: kKunde
		/// </summary>
		[Column("kKunde", TypeName = "int")]
		public virtual Int32? KundeId
		{
			get { return Get(_kundeId); }
			set { Set(ref _kundeId, value); }
		}

		/// <summary>
		/// Company: cFirma
		/// </summary>
		[Column("cFirma", TypeName = "nvarchar")]
		[MaxLength(128)]
		public virtual String Firma
		{
			get { return Get(_firma); }
			set { Set(ref _firma, value); }
		}

		/// <summary>
		/// Salutation: cAnrede
		/// </summary>
		[Column("cAnrede", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual String Anrede
		{
			get { return Get(_anrede); }
			set { Set(ref _anrede, value); }
		}

		/// <summary>
		/// Title: cTitel
		/// </summary>
		[Column("cTitel", TypeName = "nvarchar")]
		[MaxLength(64)]
		public virtual String Titel
		{
			get { return Get(_titel); }
			set { Set(ref _titel, value); }
		}

		/// <summary>
		/// First name: cVorname
		/// </summary>
		[Column("cVorname", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String Vorname
		{
			get { return Get(_vorname); }
			set { Set(ref _vorname, value); }
		}

		/// <summary>
		/// Name: cName
		/// </summary>
		[Column("cName", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String Name
		{
			get { return Get(_name); }
			set { Set(ref _name, value); }
		}

		/// <summary>
		/// Street: cStrasse
		/// </summary>
		[Column("cStrasse", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String Strasse
		{
			get { return Get(_strasse); }
			set { Set(ref _strasse, value); }
		}

		/// <summary>
		/// Zip-Code: cPLZ
		/// </summary>
		[Column("cPLZ", TypeName = "nvarchar")]
		[MaxLength(24)]
		public virtual String PLZ
		{
			get { return Get(_pLZ); }
			set { Set(ref _pLZ, value); }
		}

		/// <summary>
		/// Place: cOrt
		/// </summary>
		[Column("cOrt", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String Ort
		{
			get { return Get(_ort); }
			set { Set(ref _ort, value); }
		}

		/// <summary>
		/// Country: cLand
		/// </summary>
		[Column("cLand", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String Land
		{
			get { return Get(_land); }
			set { Set(ref _land, value); }
		}

		/// <summary>
		/// Telephone number: cTel
		/// </summary>
		[Column("cTel", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual String Tel
		{
			get { return Get(_tel); }
			set { Set(ref _tel, value); }
		}

		/// <summary>
		/// Extension: cZusatz
		/// </summary>
		[Column("cZusatz", TypeName = "nvarchar")]
		[MaxLength(60)]
		public virtual String Zusatz
		{
			get { return Get(_zusatz); }
			set { Set(ref _zusatz, value); }
		}

		/// <summary>
		/// Address Extension: cAdresszusatz
		/// </summary>
		[Column("cAdresszusatz", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String Adresszusatz
		{
			get { return Get(_adresszusatz); }
			set { Set(ref _adresszusatz, value); }
		}

		/// <summary>
		/// PostID: cPostID
		/// </summary>
		[Column("cPostID", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String PostID
		{
			get { return Get(_postID); }
			set { Set(ref _postID, value); }
		}

		/// <summary>
		/// Mobile Phone: cMobil
		/// </summary>
		[Column("cMobil", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual String Mobil
		{
			get { return Get(_mobil); }
			set { Set(ref _mobil, value); }
		}

		/// <summary>
		/// Mail: cMail
		/// </summary>
		[Column("cMail", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String Mail
		{
			get { return Get(_mail); }
			set { Set(ref _mail, value); }
		}

		/// <summary>
		/// Fax: cFax
		/// </summary>
		[Column("cFax", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual String Fax
		{
			get { return Get(_fax); }
			set { Set(ref _fax, value); }
		}

		/// <summary>
		/// State: cBundesland
		/// </summary>
		[Column("cBundesland", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual String Bundesland
		{
			get { return Get(_bundesland); }
			set { Set(ref _bundesland, value); }
		}

		/// <summary>
		/// Country-ISO: cISO
		/// </summary>
		[Column("cISO", TypeName = "nvarchar")]
		[MaxLength(5)]
		public virtual String ISO
		{
			get { return Get(_iSO); }
			set { Set(ref _iSO, value); }
		}

		/// <summary>
		/// Customs documents required: nZolldokumenteErforderlich
		/// </summary>
		[Column("nZolldokumenteErforderlich", TypeName = "bit")]
		public virtual Boolean? ZolldokumenteErforderlich
		{
			get { return Get(_zolldokumenteErforderlich); }
			set { Set(ref _zolldokumenteErforderlich, value); }
		}

		/// <summary>
		/// Invoice / Delivery Notice: nTyp
		/// </summary>
		[Column("nTyp", TypeName = "tinyint")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Byte Typ
		{
			get { return Get(_typ); }
			set { Set(ref _typ, value); }
		}

		#endregion

		#region Copying

		/// <summary>
		/// Copies the current object to a new instance.
		/// </summary>
		/// <param name="item">The object to be copied.</param>
		protected override void CopyTo(EntityBase item)
		{
			if (item == null)
				return;

			if (item is RechnungAdresseEntityBase entity)
				CopyTo(entity);
		}

		/// <summary>
		/// Copies the current object to a new instance.
		/// </summary>
		/// <param name="entity">The object to be copied.</param>
		protected virtual void CopyTo(RechnungAdresseEntityBase entity)
		{
			entity.RechnungId = RechnungId;
			entity.KundeId = KundeId;
			entity._firma = _firma;
			entity._anrede = _anrede;
			entity._titel = _titel;
			entity._vorname = _vorname;
			entity._name = _name;
			entity._strasse = _strasse;
			entity._pLZ = _pLZ;
			entity._ort = _ort;
			entity._land = _land;
			entity._tel = _tel;
			entity._zusatz = _zusatz;
			entity._adresszusatz = _adresszusatz;
			entity._postID = _postID;
			entity._mobil = _mobil;
			entity._mail = _mail;
			entity._fax = _fax;
			entity._bundesland = _bundesland;
			entity._iSO = _iSO;
			entity._zolldokumenteErforderlich = _zolldokumenteErforderlich;
			entity._typ = _typ;
		}

		#endregion
	}
}
