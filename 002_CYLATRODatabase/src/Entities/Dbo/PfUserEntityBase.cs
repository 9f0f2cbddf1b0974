using cylatroTools.Attributes;

using CYLATRO.Database.Converter;
using CYLATRO.Database.Structure;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;


namespace CYLATRO.Database.Entities.Dbo
{
	/// <summary>
	/// The generated entity base object for <see cref="dbo"/>.<see cref="pf_user"/> data transfer.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Do not change this class! all changes will be overwritten the next time when this class will be generated.
	/// </para>
	/// <para>
	/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>:</b> Amazon Account
	/// </para>
	/// </remarks>
	[Table("pf_user", Schema = "dbo")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class PfUserEntityBase : global::CYLATRO.Database.Entities.EntityBase
	{
		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_dbo_pf_user = new PrimaryKeyConstraint("PK_dbo_pf_user", "kUser");
			public static readonly UniqueConstraint UQ_dbo_pf_user_cId1 = new UniqueConstraint("UQ_dbo_pf_user_cId1", "cId1");
		}
		#region Fields

		/// <inheritdoc cref="UserId" />
		protected int _userId;

		/// <inheritdoc cref="FirmaId" />
		protected System.Nullable<int> _firmaId;

		/// <inheritdoc cref="AuthToken" />
		protected string _authToken;

		/// <inheritdoc cref="Id1" />
		protected string _id1;

		/// <inheritdoc cref="Id2" />
		protected string _id2;

		/// <inheritdoc cref="Id3" />
		protected string _id3;

		/// <inheritdoc cref="Name" />
		protected string _name;

		/// <inheritdoc cref="Plattform" />
		protected int _plattform;

		/// <inheritdoc cref="Aktiv" />
		protected System.Nullable<int> _aktiv;

		/// <inheritdoc cref="SpracheId" />
		protected System.Nullable<int> _spracheId;

		/// <inheritdoc cref="BenutzerId" />
		protected System.Nullable<int> _benutzerId;

		/// <inheritdoc cref="Zahlung" />
		protected System.Nullable<int> _zahlung;

		/// <inheritdoc cref="VersandName" />
		protected string _versandName;

		/// <inheritdoc cref="BenutzePosName" />
		protected System.Nullable<int> _benutzePosName;

		/// <inheritdoc cref="Inventardaten" />
		protected System.Nullable<DateTime> _inventardaten;

		/// <inheritdoc cref="InventardatenFBA" />
		protected System.Nullable<DateTime> _inventardatenFBA;

		/// <inheritdoc cref="Versandpos0" />
		protected System.Nullable<int> _versandpos0;

		/// <inheritdoc cref="AnmerkungErstellen" />
		protected System.Nullable<int> _anmerkungErstellen;

		/// <inheritdoc cref="Anmerkung" />
		protected string _anmerkung;

		/// <inheritdoc cref="LagerSenden" />
		protected System.Nullable<int> _lagerSenden;

		/// <inheritdoc cref="Repricing" />
		protected System.Nullable<byte> _repricing;

		/// <inheritdoc cref="RepricingFull" />
		protected System.Nullable<DateTime> _repricingFull;

		/// <inheritdoc cref="EU" />
		protected System.Nullable<byte> _eU;

		/// <inheritdoc cref="FBALagerAbziehen" />
		protected System.Nullable<byte> _fBALagerAbziehen;

		/// <inheritdoc cref="VersandartStandardId" />
		protected System.Nullable<int> _versandartStandardId;

		/// <inheritdoc cref="VersandartExpeditedId" />
		protected System.Nullable<int> _versandartExpeditedId;

		/// <inheritdoc cref="FBAVersandmailAnKunde" />
		protected System.Nullable<byte> _fBAVersandmailAnKunde;

		/// <inheritdoc cref="FBAVersandmailKopie" />
		protected string _fBAVersandmailKopie;

		/// <inheritdoc cref="IgnorierePaymentsBestellungen" />
		protected System.Nullable<byte> _ignorierePaymentsBestellungen;

		/// <inheritdoc cref="FBAKommentar" />
		protected string _fBAKommentar;

		/// <inheritdoc cref="ZahlungsartId" />
		protected System.Nullable<int> _zahlungsartId;

		/// <inheritdoc cref="AmazonAuthToken" />
		protected string _amazonAuthToken;

		/// <inheritdoc cref="VersandartNextDayNonPrimeId" />
		protected int _versandartNextDayNonPrimeId;

		/// <inheritdoc cref="VersandartSecondDayNonPrimeId" />
		protected int _versandartSecondDayNonPrimeId;

		/// <inheritdoc cref="VersandartPrimeStandardId" />
		protected int _versandartPrimeStandardId;

		/// <inheritdoc cref="KundengruppeId" />
		protected System.Nullable<int> _kundengruppeId;

		/// <inheritdoc cref="BearbeitungszeitAnpassen" />
		protected byte _bearbeitungszeitAnpassen;

		/// <inheritdoc cref="InventardatenAnfordern" />
		protected byte _inventardatenAnfordern;

		/// <inheritdoc cref="BearbeitungszeitAufschlag" />
		protected byte _bearbeitungszeitAufschlag;

		/// <inheritdoc cref="StartVCS" />
		protected System.Nullable<DateTime> _startVCS;

		/// <inheritdoc cref="ColorFbaOrderId" />
		protected int _colorFbaOrderId;

		/// <inheritdoc cref="ColorSellerFulfilledPrimeOrderId" />
		protected int _colorSellerFulfilledPrimeOrderId;

		/// <inheritdoc cref="ColorB2BOrderId" />
		protected int _colorB2BOrderId;

		/// <inheritdoc cref="ColorCustomOrderId" />
		protected int _colorCustomOrderId;

		/// <inheritdoc cref="ColorFbaAndB2BOrderId" />
		protected int _colorFbaAndB2BOrderId;

		/// <inheritdoc cref="ColorSellerFulfilledPrimeAndCustomOrderId" />
		protected int _colorSellerFulfilledPrimeAndCustomOrderId;

		/// <inheritdoc cref="SendPriceAdjustment" />
		protected bool _sendPriceAdjustment;

		/// <inheritdoc cref="VCSModus" />
		protected byte _vCSModus;

		/// <inheritdoc cref="IsTerminated" />
		protected bool _isTerminated;

		/// <inheritdoc cref="TrailPeriodEndAt" />
		protected System.Nullable<DateTime> _trailPeriodEndAt;

		/// <inheritdoc cref="Region" />
		protected string _region;

		/// <inheritdoc cref="LastVcsLiteId" />
		protected long _lastVcsLiteId;

		/// <inheritdoc cref="VcsLiteRequestForLastDays" />
		protected System.Nullable<byte> _vcsLiteRequestForLastDays;

		/// <inheritdoc cref="BestandInitialSetzen" />
		protected bool _bestandInitialSetzen;

		/// <inheritdoc cref="AmazonCustomDataLaden" />
		protected bool _amazonCustomDataLaden;

		/// <inheritdoc cref="AmazonCustomDataType" />
		protected byte _amazonCustomDataType;

		/// <inheritdoc cref="AmazonCustomDataPath" />
		protected string _amazonCustomDataPath;

		/// <inheritdoc cref="MaxBearbeitungszeit" />
		protected int _maxBearbeitungszeit;

		/// <inheritdoc cref="VersandartPriorityId" />
		protected int _versandartPriorityId;

		/// <inheritdoc cref="MultichannelMailKopieSenden" />
		protected bool _multichannelMailKopieSenden;

		/// <inheritdoc cref="GeteilterWarenbestandEUGB" />
		protected bool _geteilterWarenbestandEUGB;
		#endregion

		#region Properties

		/// <summary>
		/// <inheritdoc cref="UserId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="UserId"/>:</b> Primärschlüssel
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="UserId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kUser", TypeName = "int")]
		[Key]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public virtual int UserId
		{
			get
			{
				return Get(_userId);
			}
			set
			{
				Set(ref _userId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="FirmaId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FirmaId"/>:</b> Not documented yet!
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FirmaId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kFirma", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> FirmaId
		{
			get
			{
				return Get(_firmaId);
			}
			set
			{
				Set(ref _firmaId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="AuthToken" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AuthToken"/>:</b> Verschlüsselter Auth Token
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AuthToken"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Column("cAuthToken", TypeName = "nvarchar")]
		[MaxLength(255)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		[CYLATRO.Database.Annotations.Converter(typeof(ObfuscationConverter))]
		public virtual string AuthToken
		{
			get
			{
				return Get(_authToken);
			}
			set
			{
				Set(ref _authToken, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Id1" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Id1"/>:</b> Amazon nutzt imer die 'userId'
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Id1"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Column("cId1", TypeName = "nvarchar")]
		[MaxLength(255)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual string Id1
		{
			get
			{
				return Get(_id1);
			}
			set
			{
				Set(ref _id1, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Id2" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Id2"/>:</b> Amazon nutzt immer die selbe merchant Id
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Id2"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Column("cId2", TypeName = "nvarchar")]
		[MaxLength(255)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual string Id2
		{
			get
			{
				return Get(_id2);
			}
			set
			{
				Set(ref _id2, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Id3" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Id3"/>:</b> Weitere Id
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Id3"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Column("cId3", TypeName = "nvarchar")]
		[MaxLength(255)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual string Id3
		{
			get
			{
				return Get(_id3);
			}
			set
			{
				Set(ref _id3, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Name" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Name"/>:</b> Freier Name für Accountverwaltung
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Name"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Column("cName", TypeName = "nvarchar")]
		[MaxLength(255)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual string Name
		{
			get
			{
				return Get(_name);
			}
			set
			{
				Set(ref _name, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Plattform" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Plattform"/>:</b> Amazon Platform
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Plattform"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("nPlattform", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual int Plattform
		{
			get
			{
				return Get(_plattform);
			}
			set
			{
				Set(ref _plattform, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Aktiv" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Aktiv"/>:</b> Aktive Accounts
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Aktiv"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("nAktiv", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> Aktiv
		{
			get
			{
				return Get(_aktiv);
			}
			set
			{
				Set(ref _aktiv, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="SpracheId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="SpracheId"/>:</b> Nicht verwendet
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="SpracheId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kSprache", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> SpracheId
		{
			get
			{
				return Get(_spracheId);
			}
			set
			{
				Set(ref _spracheId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="BenutzerId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BenutzerId"/>:</b> Nicht verwendet
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BenutzerId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kBenutzer", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> BenutzerId
		{
			get
			{
				return Get(_benutzerId);
			}
			set
			{
				Set(ref _benutzerId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Zahlung" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Zahlung"/>:</b> Not documented yet!
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Zahlung"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("nZahlung", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> Zahlung
		{
			get
			{
				return Get(_zahlung);
			}
			set
			{
				Set(ref _zahlung, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VersandName" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandName"/>:</b> Zusatzname für Bestellungen, wenn ein anderer Versandname gewünscht ist.
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandName"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Column("cVersandName", TypeName = "nvarchar")]
		[MaxLength(255)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual string VersandName
		{
			get
			{
				return Get(_versandName);
			}
			set
			{
				Set(ref _versandName, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="BenutzePosName" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BenutzePosName"/>:</b> Entscheidung, ob Position bei Bestellungen als Versandname benutzt werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BenutzePosName"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("nBenutzePosName", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> BenutzePosName
		{
			get
			{
				return Get(_benutzePosName);
			}
			set
			{
				Set(ref _benutzePosName, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Inventardaten" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Inventardaten"/>:</b> Datum der letzten Bestandsanforderung
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Inventardaten"/>:</b> datetime.
		/// </para>
		/// </remarks>
		[Column("dInventardaten", TypeName = "datetime")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<DateTime> Inventardaten
		{
			get
			{
				return Get(_inventardaten);
			}
			set
			{
				Set(ref _inventardaten, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="InventardatenFBA" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="InventardatenFBA"/>:</b> Datum der letzten FBA Bestandsanforderung
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="InventardatenFBA"/>:</b> datetime.
		/// </para>
		/// </remarks>
		[Column("dInventardatenFBA", TypeName = "datetime")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<DateTime> InventardatenFBA
		{
			get
			{
				return Get(_inventardatenFBA);
			}
			set
			{
				Set(ref _inventardatenFBA, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Versandpos0" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Versandpos0"/>:</b> Nicht verwendet
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Versandpos0"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("nVersandpos0", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> Versandpos0
		{
			get
			{
				return Get(_versandpos0);
			}
			set
			{
				Set(ref _versandpos0, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="AnmerkungErstellen" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AnmerkungErstellen"/>:</b> Nicht verwendet
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AnmerkungErstellen"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("nAnmerkung", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> AnmerkungErstellen
		{
			get
			{
				return Get(_anmerkungErstellen);
			}
			set
			{
				Set(ref _anmerkungErstellen, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Anmerkung" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Anmerkung"/>:</b> Nicht verwendet
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Anmerkung"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Column("cAnmerkung", TypeName = "nvarchar")]
		[MaxLength(255)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual string Anmerkung
		{
			get
			{
				return Get(_anmerkung);
			}
			set
			{
				Set(ref _anmerkung, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="LagerSenden" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="LagerSenden"/>:</b> Enthält die Anzahl an Tagen, solange die Ware im Lager bereit gehalten wird (WICHTIG: Für Amazon Prime Versand muss das Feld NULL sein)
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="LagerSenden"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("nLagerSenden", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> LagerSenden
		{
			get
			{
				return Get(_lagerSenden);
			}
			set
			{
				Set(ref _lagerSenden, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Repricing" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Repricing"/>:</b> Nicht verwendet
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Repricing"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Column("nRepricing", TypeName = "tinyint")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<byte> Repricing
		{
			get
			{
				return Get(_repricing);
			}
			set
			{
				Set(ref _repricing, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="RepricingFull" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="RepricingFull"/>:</b> Letztes Datum des vollständigen Repricing
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="RepricingFull"/>:</b> datetime.
		/// </para>
		/// </remarks>
		[Column("dRepricingFull", TypeName = "datetime")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<DateTime> RepricingFull
		{
			get
			{
				return Get(_repricingFull);
			}
			set
			{
				Set(ref _repricingFull, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="EU" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="EU"/>:</b> Ein Account für alle EU Länder (Plattformen: 51 52 54 56 57)
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="EU"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Description("Ein Account für alle EU Länder (Plattformen: 51 52 54 56 57)")]
		[Column("nEU", TypeName = "tinyint")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<byte> EU
		{
			get
			{
				return Get(_eU);
			}
			set
			{
				Set(ref _eU, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="FBALagerAbziehen" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FBALagerAbziehen"/>:</b> FBA Bestellungen abziehen
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FBALagerAbziehen"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Column("nFBALagerAbziehen", TypeName = "tinyint")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<byte> FBALagerAbziehen
		{
			get
			{
				return Get(_fBALagerAbziehen);
			}
			set
			{
				Set(ref _fBALagerAbziehen, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VersandartStandardId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartStandardId"/>:</b> Verweist auf ein Versandart welche für Amazon Standard Versand benutzt werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartStandardId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kVersandartStandard", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> VersandartStandardId
		{
			get
			{
				return Get(_versandartStandardId);
			}
			set
			{
				Set(ref _versandartStandardId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VersandartExpeditedId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartExpeditedId"/>:</b> Verweist auf ein Versandart welches für Amazon Expedited Versand verwendet werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartExpeditedId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kVersandartExpedited", TypeName = "int")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<int> VersandartExpeditedId
		{
			get
			{
				return Get(_versandartExpeditedId);
			}
			set
			{
				Set(ref _versandartExpeditedId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="FBAVersandmailAnKunde" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FBAVersandmailAnKunde"/>:</b> wenn gesetzt, wird für FBA Bestellungen eine Versandmail an den Kunden gesendet
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FBAVersandmailAnKunde"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Column("nFBAVersandmailAnKunde", TypeName = "tinyint")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<byte> FBAVersandmailAnKunde
		{
			get
			{
				return Get(_fBAVersandmailAnKunde);
			}
			set
			{
				Set(ref _fBAVersandmailAnKunde, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="FBAVersandmailKopie" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FBAVersandmailKopie"/>:</b> gesetzt, wird bei jeder Versandmail eine Kopie an die hier angegebene Emailadresse gesendet.
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FBAVersandmailKopie"/>:</b> nvarchar( 100).
		/// </para>
		/// </remarks>
		[Column("cFBAVersandmailKopie", TypeName = "nvarchar")]
		[MaxLength(100)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual string FBAVersandmailKopie
		{
			get
			{
				return Get(_fBAVersandmailKopie);
			}
			set
			{
				Set(ref _fBAVersandmailKopie, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="IgnorierePaymentsBestellungen" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="IgnorierePaymentsBestellungen"/>:</b> Flag, ob die Zahlungsart-Einstellungen ignoriert werden sollen
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="IgnorierePaymentsBestellungen"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Column("nIgnorierePaymentsBestellungen", TypeName = "tinyint")]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual System.Nullable<byte> IgnorierePaymentsBestellungen
		{
			get
			{
				return Get(_ignorierePaymentsBestellungen);
			}
			set
			{
				Set(ref _ignorierePaymentsBestellungen, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="FBAKommentar" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FBAKommentar"/>:</b> FBA Kommentar
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="FBAKommentar"/>:</b> nvarchar( 1000).
		/// </para>
		/// </remarks>
		[Column("cFBAKommentar", TypeName = "nvarchar")]
		[MaxLength(1000)]
		[VisibleAttribute(VisibleAttributeModes.Add | VisibleAttributeModes.Edit | VisibleAttributeModes.Overview)]
		public virtual string FBAKommentar
		{
			get
			{
				return Get(_fBAKommentar);
			}
			set
			{
				Set(ref _fBAKommentar, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="ZahlungsartId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ZahlungsartId"/>:</b> Zahlungsart-Id
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ZahlungsartId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kZahlungsart", TypeName = "int")]
		public virtual System.Nullable<int> ZahlungsartId
		{
			get
			{
				return Get(_zahlungsartId);
			}
			set
			{
				Set(ref _zahlungsartId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="AmazonAuthToken" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AmazonAuthToken"/>:</b> Amazon Token
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AmazonAuthToken"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Column("cAmazonAuthToken", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string AmazonAuthToken
		{
			get
			{
				return Get(_amazonAuthToken);
			}
			set
			{
				Set(ref _amazonAuthToken, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VersandartNextDayNonPrimeId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartNextDayNonPrimeId"/>:</b> Verweist auf ein Versandart welches für Amazon Next-Day Versand verwendet werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartNextDayNonPrimeId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kVersandartNextDayNonPrime", TypeName = "int")]
		public virtual int VersandartNextDayNonPrimeId
		{
			get
			{
				return Get(_versandartNextDayNonPrimeId);
			}
			set
			{
				Set(ref _versandartNextDayNonPrimeId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VersandartSecondDayNonPrimeId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartSecondDayNonPrimeId"/>:</b> Verweist auf ein Versandart welches für Amazon SecondDay Versand verwendet werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartSecondDayNonPrimeId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kVersandartSecondDayNonPrime", TypeName = "int")]
		public virtual int VersandartSecondDayNonPrimeId
		{
			get
			{
				return Get(_versandartSecondDayNonPrimeId);
			}
			set
			{
				Set(ref _versandartSecondDayNonPrimeId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VersandartPrimeStandardId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartPrimeStandardId"/>:</b> Verweist auf ein Versandart welches für Amazon Prime Standard Versand verwendet werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartPrimeStandardId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kVersandartPrimeStandard", TypeName = "int")]
		public virtual int VersandartPrimeStandardId
		{
			get
			{
				return Get(_versandartPrimeStandardId);
			}
			set
			{
				Set(ref _versandartPrimeStandardId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="KundengruppeId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="KundengruppeId"/>:</b> Kundengruppe-ID
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="KundengruppeId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kKundengruppe", TypeName = "int")]
		public virtual System.Nullable<int> KundengruppeId
		{
			get
			{
				return Get(_kundengruppeId);
			}
			set
			{
				Set(ref _kundengruppeId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="BearbeitungszeitAnpassen" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BearbeitungszeitAnpassen"/>:</b> Anpassen der Amazon Lead-Time Values
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BearbeitungszeitAnpassen"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Column("nBearbeitungszeitAnpassen", TypeName = "tinyint")]
		public virtual byte BearbeitungszeitAnpassen
		{
			get
			{
				return Get(_bearbeitungszeitAnpassen);
			}
			set
			{
				Set(ref _bearbeitungszeitAnpassen, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="InventardatenAnfordern" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="InventardatenAnfordern"/>:</b> Bestandsanforderungen HelpDesk QI-Abruf.
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="InventardatenAnfordern"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Column("nInventardatenAnfordern", TypeName = "tinyint")]
		public virtual byte InventardatenAnfordern
		{
			get
			{
				return Get(_inventardatenAnfordern);
			}
			set
			{
				Set(ref _inventardatenAnfordern, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="BearbeitungszeitAufschlag" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BearbeitungszeitAufschlag"/>:</b> Legt fest, ob der im Feld dLieferzeitAufschlag angegebene Wert zu allen Einlesungsvorgängen in den unteren Tabellen addiert werden soll.
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BearbeitungszeitAufschlag"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Column("nBearbeitungszeitAufschlag", TypeName = "tinyint")]
		public virtual byte BearbeitungszeitAufschlag
		{
			get
			{
				return Get(_bearbeitungszeitAufschlag);
			}
			set
			{
				Set(ref _bearbeitungszeitAufschlag, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="StartVCS" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="StartVCS"/>:</b> (VCS start date. You can only bill from this date forward.) N/A
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="StartVCS"/>:</b> datetime.
		/// </para>
		/// </remarks>
		[Column("dStartVCS", TypeName = "datetime")]
		public virtual System.Nullable<DateTime> StartVCS
		{
			get
			{
				return Get(_startVCS);
			}
			set
			{
				Set(ref _startVCS, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="ColorFbaOrderId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorFbaOrderId"/>:</b> (Color ID for displaying FBA orders in CYLATRO-Wawi. If 0, the setting of the "Order Black" option in the "Display" tab of the user settings takes effect.) 0 ist default
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorFbaOrderId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kColorFbaOrder", TypeName = "int")]
		public virtual int ColorFbaOrderId
		{
			get
			{
				return Get(_colorFbaOrderId);
			}
			set
			{
				Set(ref _colorFbaOrderId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="ColorSellerFulfilledPrimeOrderId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorSellerFulfilledPrimeOrderId"/>:</b> (Color ID for displaying SFP and Prime orders in CYLATRO-Wawi. If 0, the setting of the "Order Black" option in the "Display" tab of the user settings takes effect.) 0 ist default
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorSellerFulfilledPrimeOrderId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kColorSellerFulfilledPrimeOrder", TypeName = "int")]
		public virtual int ColorSellerFulfilledPrimeOrderId
		{
			get
			{
				return Get(_colorSellerFulfilledPrimeOrderId);
			}
			set
			{
				Set(ref _colorSellerFulfilledPrimeOrderId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="ColorB2BOrderId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorB2BOrderId"/>:</b> (Color ID for Business Orders. If 0, the setting of the "Order Black" option in the "Display" tab of the user settings takes effect.)
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorB2BOrderId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kColorB2BOrder", TypeName = "int")]
		public virtual int ColorB2BOrderId
		{
			get
			{
				return Get(_colorB2BOrderId);
			}
			set
			{
				Set(ref _colorB2BOrderId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="ColorCustomOrderId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorCustomOrderId"/>:</b> (custom order color ID. If 0, the setting of the "order schwarz" option in the "display" tab of the user settings takes effect.)
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorCustomOrderId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kColorCustomOrder", TypeName = "int")]
		public virtual int ColorCustomOrderId
		{
			get
			{
				return Get(_colorCustomOrderId);
			}
			set
			{
				Set(ref _colorCustomOrderId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="ColorFbaAndB2BOrderId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorFbaAndB2BOrderId"/>:</b> (Color ID for FBA and Business Orders. If 0, the setting of the "Order Black" option in the "Display" tab of the user settings takes effect.)
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorFbaAndB2BOrderId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kColorFbaAndB2BOrder", TypeName = "int")]
		public virtual int ColorFbaAndB2BOrderId
		{
			get
			{
				return Get(_colorFbaAndB2BOrderId);
			}
			set
			{
				Set(ref _colorFbaAndB2BOrderId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="ColorSellerFulfilledPrimeAndCustomOrderId" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorSellerFulfilledPrimeAndCustomOrderId"/>:</b> (Color ID for SFP Prime or Custom Orders. If 0, the setting of the "Order Black" option in the "Display" tab of the user settings takes effect.)
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="ColorSellerFulfilledPrimeAndCustomOrderId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Column("kColorSellerFulfilledPrimeAndCustomOrder", TypeName = "int")]
		public virtual int ColorSellerFulfilledPrimeAndCustomOrderId
		{
			get
			{
				return Get(_colorSellerFulfilledPrimeAndCustomOrderId);
			}
			set
			{
				Set(ref _colorSellerFulfilledPrimeAndCustomOrderId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="SendPriceAdjustment" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="SendPriceAdjustment"/>:</b> CUST-4891 Option to Activate RemotePriceAdjustment
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="SendPriceAdjustment"/>:</b> bit.
		/// </para>
		/// </remarks>
		[Column("nSendPriceAdjustment", TypeName = "bit")]
		public virtual bool SendPriceAdjustment
		{
			get
			{
				return Get(_sendPriceAdjustment);
			}
			set
			{
				Set(ref _sendPriceAdjustment, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VCSModus" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VCSModus"/>:</b> Definiert den Rechnungserstellungsmodus
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VCSModus"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Description("Definiert den Rechnungserstellungsmodus")]
		[Column("nVCSModus", TypeName = "tinyint")]
		public virtual byte VCSModus
		{
			get
			{
				return Get(_vCSModus);
			}
			set
			{
				Set(ref _vCSModus, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="IsTerminated" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="IsTerminated"/>:</b> Not documented yet!
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="IsTerminated"/>:</b> bit.
		/// </para>
		/// </remarks>
		[Column("nIsTerminated", TypeName = "bit")]
		public virtual bool IsTerminated
		{
			get
			{
				return Get(_isTerminated);
			}
			set
			{
				Set(ref _isTerminated, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="TrailPeriodEndAt" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="TrailPeriodEndAt"/>:</b> Not documented yet!
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="TrailPeriodEndAt"/>:</b> datetime.
		/// </para>
		/// </remarks>
		[Column("dTrailPeriodEndAt", TypeName = "datetime")]
		public virtual System.Nullable<DateTime> TrailPeriodEndAt
		{
			get
			{
				return Get(_trailPeriodEndAt);
			}
			set
			{
				Set(ref _trailPeriodEndAt, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="Region" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Region"/>:</b> Not documented yet!
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="Region"/>:</b> nvarchar( 2).
		/// </para>
		/// </remarks>
		[Column("cRegion", TypeName = "nvarchar")]
		[MaxLength(2)]
		public virtual string Region
		{
			get
			{
				return Get(_region);
			}
			set
			{
				Set(ref _region, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="LastVcsLiteId" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="LastVcsLiteId"/>:</b> Letzte vom VIDR Call empfangene Id
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="LastVcsLiteId"/>:</b> bigint.
		/// </para>
		/// </remarks>
		[Description("Letzte vom VIDR Call empfangene Id")]
		[Column("nLastVcsLiteId", TypeName = "bigint")]
		public virtual long LastVcsLiteId
		{
			get
			{
				return Get(_lastVcsLiteId);
			}
			set
			{
				Set(ref _lastVcsLiteId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VcsLiteRequestForLastDays" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VcsLiteRequestForLastDays"/>:</b> VcsLite Report anfragen für die letzten X Tage
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VcsLiteRequestForLastDays"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Description("VcsLite Report anfragen für die letzten X Tage")]
		[Column("nVcsLiteRequestForLastDays", TypeName = "tinyint")]
		public virtual System.Nullable<byte> VcsLiteRequestForLastDays
		{
			get
			{
				return Get(_vcsLiteRequestForLastDays);
			}
			set
			{
				Set(ref _vcsLiteRequestForLastDays, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="BestandInitialSetzen" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BestandInitialSetzen"/>:</b> Ist die Option aktiv: Wird ein Amazon Angebot erstmalig in der CYLATRO-Wawi eingelesen, wird der Max-Bestand-Neu automatisch vor belegt.
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="BestandInitialSetzen"/>:</b> bit.
		/// </para>
		/// </remarks>
		[Description("Ist die Option aktiv: Wird ein Amazon Angebot erstmalig in der CYLATRO-Wawi eingelesen, wird der Max-Bestand-Neu automatisch vor belegt.")]
		[Column("nBestandInitialSetzen", TypeName = "bit")]
		public virtual bool BestandInitialSetzen
		{
			get
			{
				return Get(_bestandInitialSetzen);
			}
			set
			{
				Set(ref _bestandInitialSetzen, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="AmazonCustomDataLaden" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AmazonCustomDataLaden"/>:</b> Boolean zur Abfrage, ob AmazonCustomData geladen werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AmazonCustomDataLaden"/>:</b> bit.
		/// </para>
		/// </remarks>
		[Description("Boolean zur Abfrage, ob AmazonCustomData geladen werden soll")]
		[Column("nAmazonCustomDataLaden", TypeName = "bit")]
		public virtual bool AmazonCustomDataLaden
		{
			get
			{
				return Get(_amazonCustomDataLaden);
			}
			set
			{
				Set(ref _amazonCustomDataLaden, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="AmazonCustomDataType" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AmazonCustomDataType"/>:</b> Art der Speicherung der AmazonCustomData
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AmazonCustomDataType"/>:</b> tinyint.
		/// </para>
		/// </remarks>
		[Description("Art der Speicherung der AmazonCustomData")]
		[Column("nAmazonCustomDataType", TypeName = "tinyint")]
		public virtual byte AmazonCustomDataType
		{
			get
			{
				return Get(_amazonCustomDataType);
			}
			set
			{
				Set(ref _amazonCustomDataType, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="AmazonCustomDataPath" />
		/// </summary>
		/// <value>
		/// Default value: <c>null</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AmazonCustomDataPath"/>:</b> Pfad in den AmazonCustomData gespeichert werden kann
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="AmazonCustomDataPath"/>:</b> nvarchar( 255).
		/// </para>
		/// </remarks>
		[Description("Pfad in den AmazonCustomData gespeichert werden kann")]
		[Column("cAmazonCustomDataPath", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string AmazonCustomDataPath
		{
			get
			{
				return Get(_amazonCustomDataPath);
			}
			set
			{
				Set(ref _amazonCustomDataPath, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="MaxBearbeitungszeit" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="MaxBearbeitungszeit"/>:</b> Gibt die maximale Bearbeitungszeit an, abhängig ob das Feld nLagerSenden gesetzt ist oder nicht
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="MaxBearbeitungszeit"/>:</b> int.
		/// </para>
		/// </remarks>
		[Description("Gibt die maximale Bearbeitungszeit an, abhängig ob das Feld nLagerSenden gesetzt ist oder nicht")]
		[Column("nMaxBearbeitungszeit", TypeName = "int")]
		public virtual int MaxBearbeitungszeit
		{
			get
			{
				return Get(_maxBearbeitungszeit);
			}
			set
			{
				Set(ref _maxBearbeitungszeit, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="VersandartPriorityId" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartPriorityId"/>:</b> Verweist auf ein Versandart welches für Amazon Priority Versand verwendet werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="VersandartPriorityId"/>:</b> int.
		/// </para>
		/// </remarks>
		[Description("Verweist auf ein Versandart welches für Amazon Priority Versand verwendet werden soll")]
		[Column("kVersandartPriority", TypeName = "int")]
		public virtual int VersandartPriorityId
		{
			get
			{
				return Get(_versandartPriorityId);
			}
			set
			{
				Set(ref _versandartPriorityId, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="MultichannelMailKopieSenden" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="MultichannelMailKopieSenden"/>:</b> Gibt an, ob bei Multichannel eine Mail als Kopie gesendet werden soll
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="MultichannelMailKopieSenden"/>:</b> bit.
		/// </para>
		/// </remarks>
		[Description("Gibt an, ob bei Multichannel eine Mail als Kopie gesendet werden soll")]
		[Column("nMultichannelMailKopieSenden", TypeName = "bit")]
		public virtual bool MultichannelMailKopieSenden
		{
			get
			{
				return Get(_multichannelMailKopieSenden);
			}
			set
			{
				Set(ref _multichannelMailKopieSenden, value);
			}
		}
		/// <summary>
		/// <inheritdoc cref="GeteilterWarenbestandEUGB" />
		/// </summary>
		/// <value>
		/// Default value: <c>0</c>
		/// </value>
		/// <remarks>
		/// <para>
		/// <br /><b>Description of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="GeteilterWarenbestandEUGB"/>:</b> Gibt an ob geteilter Warenbestand für EU und GB FBA Angebote verwendet wird
		/// </para>
		/// <para>
		/// <br /><b>Data type of <see cref="dbo"/>.<see cref="pf_user"/>.<see cref="GeteilterWarenbestandEUGB"/>:</b> bit.
		/// </para>
		/// </remarks>
		[Description("Gibt an ob geteilter Warenbestand für EU und GB FBA Angebote verwendet wird")]
		[Column("nGeteilterWarenbestandEUGB", TypeName = "bit")]
		public virtual bool GeteilterWarenbestandEUGB
		{
			get
			{
				return Get(_geteilterWarenbestandEUGB);
			}
			set
			{
				Set(ref _geteilterWarenbestandEUGB, value);
			}
		}
		#endregion
		#region Methods

		/// <inheritdoc />
		protected override void CopyTo( global::CYLATRO.Database.Entities.EntityBase item )
		{
			if( item != null )
			{
				if( item is PfUserEntityBase entity )
				{
					if( entity != null )
					{
						CopyTo( entity );
					}
				}
			}
		}

		/// <inheritdoc cref="EntityBase.CopyTo(EntityBase)" />
		/// <param name="entity">The generic instance of <see cref="PfUserEntityBase" /> for the copy target.</param>
		protected virtual void CopyTo( PfUserEntityBase entity )
		{
			entity._userId = _userId;
			entity._firmaId = _firmaId;
			entity._authToken = _authToken;
			entity._id1 = _id1;
			entity._id2 = _id2;
			entity._id3 = _id3;
			entity._name = _name;
			entity._plattform = _plattform;
			entity._aktiv = _aktiv;
			entity._spracheId = _spracheId;
			entity._benutzerId = _benutzerId;
			entity._zahlung = _zahlung;
			entity._versandName = _versandName;
			entity._benutzePosName = _benutzePosName;
			entity._inventardaten = _inventardaten;
			entity._inventardatenFBA = _inventardatenFBA;
			entity._versandpos0 = _versandpos0;
			entity._anmerkungErstellen = _anmerkungErstellen;
			entity._anmerkung = _anmerkung;
			entity._lagerSenden = _lagerSenden;
			entity._repricing = _repricing;
			entity._repricingFull = _repricingFull;
			entity._eU = _eU;
			entity._fBALagerAbziehen = _fBALagerAbziehen;
			entity._versandartStandardId = _versandartStandardId;
			entity._versandartExpeditedId = _versandartExpeditedId;
			entity._fBAVersandmailAnKunde = _fBAVersandmailAnKunde;
			entity._fBAVersandmailKopie = _fBAVersandmailKopie;
			entity._ignorierePaymentsBestellungen = _ignorierePaymentsBestellungen;
			entity._fBAKommentar = _fBAKommentar;
			entity._zahlungsartId = _zahlungsartId;
			entity._amazonAuthToken = _amazonAuthToken;
			entity._versandartNextDayNonPrimeId = _versandartNextDayNonPrimeId;
			entity._versandartSecondDayNonPrimeId = _versandartSecondDayNonPrimeId;
			entity._versandartPrimeStandardId = _versandartPrimeStandardId;
			entity._kundengruppeId = _kundengruppeId;
			entity._bearbeitungszeitAnpassen = _bearbeitungszeitAnpassen;
			entity._inventardatenAnfordern = _inventardatenAnfordern;
			entity._bearbeitungszeitAufschlag = _bearbeitungszeitAufschlag;
			entity._startVCS = _startVCS;
			entity._colorFbaOrderId = _colorFbaOrderId;
			entity._colorSellerFulfilledPrimeOrderId = _colorSellerFulfilledPrimeOrderId;
			entity._colorB2BOrderId = _colorB2BOrderId;
			entity._colorCustomOrderId = _colorCustomOrderId;
			entity._colorFbaAndB2BOrderId = _colorFbaAndB2BOrderId;
			entity._colorSellerFulfilledPrimeAndCustomOrderId = _colorSellerFulfilledPrimeAndCustomOrderId;
			entity._sendPriceAdjustment = _sendPriceAdjustment;
			entity._vCSModus = _vCSModus;
			entity._isTerminated = _isTerminated;
			entity._trailPeriodEndAt = _trailPeriodEndAt;
			entity._region = _region;
			entity._lastVcsLiteId = _lastVcsLiteId;
			entity._vcsLiteRequestForLastDays = _vcsLiteRequestForLastDays;
			entity._bestandInitialSetzen = _bestandInitialSetzen;
			entity._amazonCustomDataLaden = _amazonCustomDataLaden;
			entity._amazonCustomDataType = _amazonCustomDataType;
			entity._amazonCustomDataPath = _amazonCustomDataPath;
			entity._maxBearbeitungszeit = _maxBearbeitungszeit;
			entity._versandartPriorityId = _versandartPriorityId;
			entity._multichannelMailKopieSenden = _multichannelMailKopieSenden;
			entity._geteilterWarenbestandEUGB = _geteilterWarenbestandEUGB;
		}
		#endregion
	}
}
