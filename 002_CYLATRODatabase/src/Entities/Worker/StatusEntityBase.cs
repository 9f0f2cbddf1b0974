using CYLATRO.Database.Annotations;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Worker
{
	#region Entity

	[Database("eazybusiness"), Table("tStatus", Schema = "Worker"), Description("Aktueller Status der jeweiligen Abgleiche.")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode]
	public class StatusEntityBase : EntityBase
	{
		#region Constructors

		public StatusEntityBase()
		{
		}

		#endregion

		#region Constraints

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_Worker_tStatus = new PrimaryKeyConstraint("PK_Worker_tStatus", "kMandant", "nAbgleichstyp", "kZiel");
		}

		#endregion

		#region Clone/Copy

		protected override void CopyTo(EntityBase item)
		{
			if (item != null && item is StatusEntityBase && item != null)
			{
				CopyTo(item as StatusEntityBase);
			}
		}

		protected virtual void CopyTo(StatusEntityBase entity)
		{
			entity._mandantId = _mandantId;
			entity._abgleichstyp = _abgleichstyp;
			entity._zielId = _zielId;
			entity._zeitstempelUtc = _zeitstempelUtc;
			entity._status = _status;
			entity._progressText = _progressText;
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

		protected DateTime _zeitstempelUtc;
		[Description("Zeitpunkt des Status in UTC.")]
        [Column("dZeitstempelUtc", TypeName = "datetime")]
		public virtual DateTime ZeitstempelUtc
		{
			get
			{
				return Get<DateTime>(_zeitstempelUtc, "ZeitstempelUtc");
			}
			set
			{
				Set<DateTime>(ref _zeitstempelUtc, value, "ZeitstempelUtc");
			}
		}

		protected int _status;
		[Description("Gibt den aktuellen Status an: 0=Beendet, wird aber beim nächsten Start automatisch ausgeführt, 1=Wird gestartet, 2=Wird ausgeführt, 3=Erfolgreich ausgeführt, 4=Mit Fehlern ausgeführt, 5=Wird gestoppt, 6=Gesperrt, 7=Deaktiviert.")]
        [Column("nStatus", TypeName = "int")]
		public virtual int Status
		{
			get
			{
				return Get<int>(_status, "Status");
			}
			set
			{
				Set<int>(ref _status, value, "Status");
			}
		}

		protected string _progressText;
		[Description("Meldung des Abgleichs. Diese Meldung wird in der UI angezeigt.")]
        [Column("cProgressText", TypeName = "nvarchar")]
		[MaxLength(256)]
		public virtual string ProgressText
		{
			get
			{
				return Get<string>(_progressText, "ProgressText");
			}
			set
			{
				Set<string>(ref _progressText, value, "ProgressText");
			}
		}

		#endregion
	}

	#endregion
}
