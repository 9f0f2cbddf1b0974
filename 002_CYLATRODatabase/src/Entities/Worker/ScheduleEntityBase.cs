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

	[Database("eazybusiness"), Table("tSchedule", Schema = "Worker"), Description("Beinhaltet die Zeitpunkte an denen CYLATRO-Worker Statusmeldungen verschickt.")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode]
	public class ScheduleEntityBase : EntityBase
	{
		#region Constructors

		public ScheduleEntityBase()
		{
		}

		#endregion

		#region Constraints

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_Worker_tSchedule = new PrimaryKeyConstraint("PK_Worker_tSchedule", "nWochentag", "nMinute");
		}

		#endregion

		#region Clone/Copy

		protected override void CopyTo(EntityBase item)
		{
			if (item != null && item is ScheduleEntityBase && item != null)
			{
				CopyTo(item as ScheduleEntityBase);
			}
		}

		protected virtual void CopyTo(ScheduleEntityBase entity)
		{
			entity._wochentag = _wochentag;
			entity._minute = _minute;
		}

		#endregion

		#region Properties

		protected int _wochentag;
		[Description("Gibt den Wochentag als Zahl an (0=Sonntag, 1=Montag, ..., 6=Samstag).")]
        [Column("nWochentag", TypeName = "int")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Key]
		public virtual int Wochentag
		{
			get
			{
				return Get<int>(_wochentag, "Wochentag");
			}
			set
			{
				Set<int>(ref _wochentag, value, "Wochentag");
			}
		}

		protected int _minute;
		[Description("Gibt den Zeitpunkt in Minuten an, angefangen bei 00:00 Uhr.")]
        [Column("nMinute", TypeName = "int")]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Key]
		public virtual int Minute
		{
			get
			{
				return Get<int>(_minute, "Minute");
			}
			set
			{
				Set<int>(ref _minute, value, "Minute");
			}
		}

		#endregion
	}

	#endregion
}
