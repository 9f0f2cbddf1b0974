using CYLATRO.Database.Annotations;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Worker
{
	#region Entity

	[Database("eazybusiness"), Table("tSetup", Schema = "Worker"), Description("Über diese Tabelle werden die Abgleiche des Workers gesteuert.")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode]
	public class SetupEntityBase : EntityBase
	{
		#region Constructors

		public SetupEntityBase()
		{
		}

		#endregion

		#region Constraints

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_Worker_tSetup = new PrimaryKeyConstraint("PK_Worker_tSetup", "kMandant", "nAbgleichstyp", "kZiel");
		}

		#endregion

		#region Clone/Copy

		protected override void CopyTo(EntityBase item)
		{
			if (item != null && item is SetupEntityBase && item != null)
			{
				CopyTo(item as SetupEntityBase);
			}
		}

		protected virtual void CopyTo(SetupEntityBase entity)
		{
			entity._mandantId = _mandantId;
			entity._abgleichstyp = _abgleichstyp;
			entity._zielId = _zielId;
			entity._intervall = _intervall;
			entity._requestStatus = _requestStatus;
		}

		#endregion

		#region Properties

		protected int _mandantId;
		[Description("Id des Mandanten bzw. -1 wenn Mandantenweit.")]
        [Column("kMandant", TypeName = "int")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Key]
		public virtual int MandantId
		{
			get
			{
				return Get<int>(_mandantId, "MandantId");
			}
			set
			{
				Set<int>(ref _mandantId, value, "MandantId");
			}
		}

		protected byte _abgleichstyp;
		[Description("Gibt den Abgleichstypen an: 0=Shop, 1=Amazon, 2=Ebay, 3=Waehrungskurse, 4=Zahlungsabgleich, 5=Workflows, 6=PosServer, 7=XmlImporter, 8=CYLATROTrackAndTrace, 9=BiAbgleich, 10=CylatroFfn, 11=Scx, 12=Connector, 13=Nutzungsdaten, 14=Repricer.")]
        [Column("nAbgleichstyp", TypeName = "tinyint")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Key]
		public virtual byte Abgleichstyp
		{
			get
			{
				return Get<byte>(_abgleichstyp, "Abgleichstyp");
			}
			set
			{
				Set<byte>(ref _abgleichstyp, value, "Abgleichstyp");
			}
		}

		protected int _zielId;
		[Description("Für die Abgleichstypen Shop, SCX und Connector=dbo.tShop.kShop, für Repricer=dbo.pf_user.kUser und sonst -1.")]
        [Column("kZiel", TypeName = "int")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Key]
		public virtual int ZielId
		{
			get
			{
				return Get<int>(_zielId, "ZielId");
			}
			set
			{
				Set<int>(ref _zielId, value, "ZielId");
			}
		}

		protected int _intervall;
		[Description("Intervall in Sekunden wann der Abgleich wieder gestartet wird.")]
        [Column("nIntervall", TypeName = "int")]
		public virtual int Intervall
		{
			get
			{
				return Get<int>(_intervall, "Intervall");
			}
			set
			{
				Set<int>(ref _intervall, value, "Intervall");
			}
		}

		protected int? _requestStatus;
		[Description("Änderung eines Abgleichs angefordert von der UI. (NULL = keine Anforderung, 0 = Start, 1 = Stop, 2 = Neustart).")]
        [Column("nRequestStatus", TypeName = "int")]
		public virtual int? RequestStatus
		{
			get
			{
				return Get<int?>(_requestStatus, "RequestStatus");
			}
			set
			{
				Set<int?>(ref _requestStatus, value, "RequestStatus");
			}
		}

		#endregion
	}

	#endregion
}
