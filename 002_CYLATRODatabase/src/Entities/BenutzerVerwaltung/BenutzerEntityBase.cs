namespace CYLATRO.Database.Entities.BenutzerVerwaltung
{
	using CYLATRO.Database;
	using CYLATRO.Database.Annotations;
	using CYLATRO.Database.Structure;
	using CYLATRO.Domain.Base;
	using cylatroTools.Attributes;
	using CYLATRO.Shared;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System;
	using System.Data.SqlClient;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.CodeDom.Compiler;


	[Table("tBenutzer", Schema = "dbo")]
	[Database(@"eazybusiness")]
	/// <summary>
    /// Entität für BenutzerEntityBase
    /// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class BenutzerEntityBase : EntityBase
	{
	
	#region protected field members

		/// <summary>Backingfield für Id</summary>
		protected int _id;
		/// <summary>Backingfield für Login</summary>
		protected string _login;
		/// <summary>Backingfield für Passwort</summary>
		protected string _passwort;
		/// <summary>Backingfield für Name</summary>
		protected string _name;
		/// <summary>Backingfield für Tel</summary>
		protected string _tel;
		/// <summary>Backingfield für EMail</summary>
		protected string _eMail;
		/// <summary>Backingfield für Abteilung</summary>
		protected string _abteilung;
		/// <summary>Backingfield für Fax</summary>
		protected string _fax;
		/// <summary>Backingfield für Mobil</summary>
		protected string _mobil;
		/// <summary>Backingfield für Hinweis</summary>
		protected string _hinweis;
		/// <summary>Backingfield für Salt</summary>
		protected Guid _salt;
		/// <summary>Backingfield für Aktiv</summary>
		protected bool _aktiv;
		/// <summary>Backingfield für ApiToken</summary>
		protected string _apiToken;
		/// <summary>Backingfield für PasswordLastChange</summary>
		protected Nullable<DateTime> _passwordLastChange;
		/// <summary>Backingfield für PasswordNotExpire</summary>
		protected bool _passwordNotExpire;
		/// <summary>Backingfield für PasswordMustChange</summary>
		protected bool _passwordMustChange;
		/// <summary>Backingfield für Type</summary>
		protected byte _type;
		/// <summary>Backingfield für LastLogin</summary>
		protected Nullable<DateTime> _lastLogin;
		#endregion

	#region Public Properties

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("kBenutzer", TypeName="int"), Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
			get { return Get(_id); }
			set { Set(ref _id, value, "Id"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cLogin", TypeName="nvarchar"), Description("Enthält den Login-Namen des Benutzers"), DisplayName("LoginName"), MaxLength(15)]
		public virtual string Login
		{
			get { return Get(_login); }
			set { Set(ref _login, value, "Login"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cPasswort", TypeName="nvarchar"), MaxLength(64)]
		public virtual string Passwort
		{
			get { return Get(_passwort); }
			set { Set(ref _passwort, value, "Passwort"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cName", TypeName="nvarchar"), Description("Enthält den Namen des Benutzers"), DisplayName("Name"), MaxLength(255), Visible(VisibleAttributeModes.Edit | VisibleAttributeModes.NavigationGrid | VisibleAttributeModes.SearchGrid)]
		public virtual string Name
		{
			get { return Get(_name); }
			set { Set(ref _name, value, "Name"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cTel", TypeName="nvarchar"), Description("Enthält die Telefonnummer des Benutzers"), DisplayName("Telefon"), MaxLength(255), Visible(VisibleAttributeModes.NavigationGrid | VisibleAttributeModes.SearchGrid)]
		public virtual string Tel
		{
			get { return Get(_tel); }
			set { Set(ref _tel, value, "Tel"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cEMail", TypeName="nvarchar"), Description("Enthält die E-Mail-Adresse des Benutzers"), DisplayName("EMail"), MaxLength(255), Visible(VisibleAttributeModes.NavigationGrid | VisibleAttributeModes.SearchGrid)]
		public virtual string EMail
		{
			get { return Get(_eMail); }
			set { Set(ref _eMail, value, "EMail"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cAbteilung", TypeName="nvarchar"), Description("Enthält die Abteilung des Benutzers"), DisplayName("Abteilung"), MaxLength(255), Visible(VisibleAttributeModes.Edit | VisibleAttributeModes.NavigationGrid | VisibleAttributeModes.SearchGrid)]
		public virtual string Abteilung
		{
			get { return Get(_abteilung); }
			set { Set(ref _abteilung, value, "Abteilung"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cFax", TypeName="nvarchar"), Description("Enthält die Faxnummer des Benutzers"), DisplayName("Fax"), MaxLength(255), Visible(VisibleAttributeModes.NavigationGrid | VisibleAttributeModes.SearchGrid)]
		public virtual string Fax
		{
			get { return Get(_fax); }
			set { Set(ref _fax, value, "Fax"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cMobil", TypeName="nvarchar"), Description("Enthält die Mobilnummer des Benutzers"), DisplayName("Mobil"), MaxLength(255), Visible(VisibleAttributeModes.NavigationGrid | VisibleAttributeModes.SearchGrid)]
		public virtual string Mobil
		{
			get { return Get(_mobil); }
			set { Set(ref _mobil, value, "Mobil"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cHinweis", TypeName="nvarchar"), Description("Enthält den Hinweis des Benutzers"), DisplayName("Hinweis"), MaxLength(255), Visible(VisibleAttributeModes.NavigationGrid | VisibleAttributeModes.SearchGrid)]
		public virtual string Hinweis
		{
			get { return Get(_hinweis); }
			set { Set(ref _hinweis, value, "Hinweis"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("iSalt", TypeName="uniqueidentifier")]
		public virtual Guid Salt
		{
			get { return Get(_salt); }
			set { Set(ref _salt, value, "Salt"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("nAktiv", TypeName="bit")]
		public virtual bool Aktiv
		{
			get { return Get(_aktiv); }
			set { Set(ref _aktiv, value, "Aktiv"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("cApiToken", TypeName="nvarchar"), MaxLength(36)]
		public virtual string ApiToken
		{
			get { return Get(_apiToken); }
			set { Set(ref _apiToken, value, "ApiToken"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("dPasswordLastChange", TypeName="datetime")]
		public virtual Nullable<DateTime> PasswordLastChange
		{
			get { return Get(_passwordLastChange); }
			set { Set(ref _passwordLastChange, value, "PasswordLastChange"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("nPasswordNotExpire", TypeName="bit")]
		public virtual bool PasswordNotExpire
		{
			get { return Get(_passwordNotExpire); }
			set { Set(ref _passwordNotExpire, value, "PasswordNotExpire"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("nPasswordMustChange", TypeName="bit")]
		public virtual bool PasswordMustChange
		{
			get { return Get(_passwordMustChange); }
			set { Set(ref _passwordMustChange, value, "PasswordMustChange"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("nType", TypeName="tinyint"), Description("Spalte für die Typ Unterscheidung von Benutzern.")]
		public virtual byte Type
		{
			get { return Get(_type); }
			set { Set(ref _type, value, "Type"); }
		}

		/// <summary>Die Identität mit get; und set;</summary>
		[Column("dLastLogin", TypeName="datetime2"), Description("Der Zeitpunkt, an dem sich der Benutzer zuletzt eingeloggt hat.")]
		public virtual Nullable<DateTime> LastLogin
		{
			get { return Get(_lastLogin); }
			set { Set(ref _lastLogin, value, "LastLogin"); }
		}
		#endregion

		/// <summary>Kopiert die Werte der Entität in die angegebene Enität</summary>
		/// <param name="item">Die Instanz von <see cref="BenutzerEntityBase"/> in die kopiert werden soll</param>
		protected override void CopyTo(EntityBase item)
		{
			if(item != null)
			{
				var entity = item as BenutzerEntityBase;
				if (entity != null && entity != null)
				{
					this.CopyTo(entity);
				}
			}
		}

		/// <summary>Kopiert die Werte der Entität in die angegebene Enität</summary>
		/// <param name="entity">Die Instanz von <see cref="BenutzerEntityBase"/> in die kopiert werden soll</param>
		protected virtual void CopyTo(BenutzerEntityBase entity)
		{
			entity._id = this._id;
			entity._login = this._login;
			entity._passwort = this._passwort;
			entity._name = this._name;
			entity._tel = this._tel;
			entity._eMail = this._eMail;
			entity._abteilung = this._abteilung;
			entity._fax = this._fax;
			entity._mobil = this._mobil;
			entity._hinweis = this._hinweis;
			entity._salt = this._salt;
			entity._aktiv = this._aktiv;
			entity._apiToken = this._apiToken;
			entity._passwordLastChange = this._passwordLastChange;
			entity._passwordNotExpire = this._passwordNotExpire;
			entity._passwordMustChange = this._passwordMustChange;
			entity._type = this._type;
			entity._lastLogin = this._lastLogin;
		}
		
		/// <summary>Standardkonstruktor da Standardkonstruktoren bei Entitäten einen schnelleren Entitätsbezug ermöglichen</summary>
		public BenutzerEntityBase()
		{}

		public static class Constraints 
		{
			public static readonly PrimaryKeyConstraint PK_dbo_tBenutzer = new PrimaryKeyConstraint("PK_dbo_tBenutzer", new string[] {"kBenutzer"});
			public static readonly UniqueConstraint UQ_dbo_tBenutzer_cLogin = new UniqueConstraint("UQ_dbo_tBenutzer_cLogin", new string[] {"cLogin"});
		}
	}
}
