using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.WMS
{
	#region Entity

	[Table("tSerialNumber", Schema = "WMS"), Description("Tabelle zur Speicherung der Seriennummern")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode]
	public class SerialNumberEntityBase : EntityBase
	{
		#region Constructors

		public SerialNumberEntityBase()
		{
		}

		#endregion

		#region Constraints

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_WMS_tSerialNumber = new PrimaryKeyConstraint("PK_WMS_tSerialNumber", "kSerialNumber");
		}

		#endregion

		#region Clone/Copy

		protected override void CopyTo(EntityBase item)
		{
			if (item != null && item is SerialNumberEntityBase && item != null)
			{
				CopyTo(item as SerialNumberEntityBase);
			}
		}

		protected virtual void CopyTo(SerialNumberEntityBase entity)
		{
			entity._id = _id;
			entity._warenlagerId = _warenlagerId;
			entity._artikelId = _artikelId;
			entity._serialNumber = _serialNumber;
			entity._warenlagerEingangId = _warenlagerEingangId;
			entity._auftragPosId = _auftragPosId;
			entity._lieferscheinPosId = _lieferscheinPosId;
			entity._lieferantenBestellungPosId = _lieferantenBestellungPosId;
			entity._rMRetourePosId = _rMRetourePosId;
			entity._picklistePosId = _picklistePosId;
			entity._benutzerCreatedId = _benutzerCreatedId;
			entity._isActive = _isActive;
		}

		#endregion

		#region Properties

		protected int _id;
		[Description("Pk der Tabelle")]
        [Column("kSerialNumber", TypeName = "int")]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		[Key]
		public virtual int Id
		{
			get
			{
				return Get<int>(_id, "Id");
			}
			set
			{
				Set<int>(ref _id, value, "Id");
			}
		}

		protected int _warenlagerId;
		[Description("Warenlager, in dem der Artikel mit dieser Seriennummer liegt (für den Lagerbezug, falls kein Warenlagereingang verknüpft ist)")]
        [Column("kWarenlager", TypeName = "int")]
		public virtual int WarenlagerId
		{
			get
			{
				return Get<int>(_warenlagerId, "WarenlagerId");
			}
			set
			{
				Set<int>(ref _warenlagerId, value, "WarenlagerId");
			}
		}

		protected int _artikelId;
		[Description("Schlüssel des Artikels, der diese Seriennummer trägt")]
        [Column("kArtikel", TypeName = "int")]
		public virtual int ArtikelId
		{
			get
			{
				return Get<int>(_artikelId, "ArtikelId");
			}
			set
			{
				Set<int>(ref _artikelId, value, "ArtikelId");
			}
		}

		protected string _serialNumber;
		[Description("Seriennummer")]
        [Column("cSerialNumber", TypeName = "nvarchar")]
		[MaxLength(128)]
		public virtual string SerialNumber
		{
			get
			{
				return Get<string>(_serialNumber, "SerialNumber");
			}
			set
			{
				Set<string>(ref _serialNumber, value, "SerialNumber");
			}
		}

		protected int? _warenlagerEingangId;
		[Description("Referenz auf den zugehörigen Warenlagereingang")]
        [Column("kWarenlagerEingang", TypeName = "int")]
		public virtual int? WarenlagerEingangId
		{
			get
			{
				return Get<int?>(_warenlagerEingangId, "WarenlagerEingangId");
			}
			set
			{
				Set<int?>(ref _warenlagerEingangId, value, "WarenlagerEingangId");
			}
		}

		protected int? _auftragPosId;
		[Description("Referenz auf die Auftragsposition für die Auslieferung")]
        [Column("kAuftragPos", TypeName = "int")]
		public virtual int? AuftragPosId
		{
			get
			{
				return Get<int?>(_auftragPosId, "AuftragPosId");
			}
			set
			{
				Set<int?>(ref _auftragPosId, value, "AuftragPosId");
			}
		}

		protected int? _lieferscheinPosId;
		[Description("Referenz auf die Lieferscheinposition, mit welcher die Ausbuchung erfolgt ist")]
        [Column("kLieferscheinPos", TypeName = "int")]
		public virtual int? LieferscheinPosId
		{
			get
			{
				return Get<int?>(_lieferscheinPosId, "LieferscheinPosId");
			}
			set
			{
				Set<int?>(ref _lieferscheinPosId, value, "LieferscheinPosId");
			}
		}

		protected int? _lieferantenBestellungPosId;
		[Description("Referenz auf die Position der Lieferantenbestellung, mit der die Einbuchung erfolgt ist")]
        [Column("kLieferantenBestellungPos", TypeName = "int")]
		public virtual int? LieferantenBestellungPosId
		{
			get
			{
				return Get<int?>(_lieferantenBestellungPosId, "LieferantenBestellungPosId");
			}
			set
			{
				Set<int?>(ref _lieferantenBestellungPosId, value, "LieferantenBestellungPosId");
			}
		}

		protected int? _rMRetourePosId;
		[Description("Referenz auf die Retourenposition, mit der die Einbuchung erfolgt ist")]
        [Column("kRMRetourePos", TypeName = "int")]
		public virtual int? RMRetourePosId
		{
			get
			{
				return Get<int?>(_rMRetourePosId, "RMRetourePosId");
			}
			set
			{
				Set<int?>(ref _rMRetourePosId, value, "RMRetourePosId");
			}
		}

		protected int? _picklistePosId;
		[Description("Picklistenposition, über die diese Seriennummer aktuell reserviert ist")]
        [Column("kPicklistePos", TypeName = "int")]
		public virtual int? PicklistePosId
		{
			get
			{
				return Get<int?>(_picklistePosId, "PicklistePosId");
			}
			set
			{
				Set<int?>(ref _picklistePosId, value, "PicklistePosId");
			}
		}

		protected int _benutzerCreatedId;
		[Description("Benutzer, der den Datensatz für diese Seriennummer angelegt hat")]
        [Column("kBenutzerCreated", TypeName = "int")]
		public virtual int BenutzerCreatedId
		{
			get
			{
				return Get<int>(_benutzerCreatedId, "BenutzerCreatedId");
			}
			set
			{
				Set<int>(ref _benutzerCreatedId, value, "BenutzerCreatedId");
			}
		}

		protected bool _isActive;
		[Description("Angabe, ob der zugehörige Artikels noch physisch im eigenen Lager vorhanden (und nicht ausgebucht), also gültig ist")]
        [Column("nIsActive", TypeName = "bit")]
		public virtual bool IsActive
		{
			get
			{
				return Get<bool>(_isActive, "IsActive");
			}
			set
			{
				Set<bool>(ref _isActive, value, "IsActive");
			}
		}

		#endregion
	}

	#endregion
}
