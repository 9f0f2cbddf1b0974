using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Structure;
using System.Collections.Generic;
	
namespace CYLATRO.Database.Entities.Worker
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[Database("eazybusiness")]
	[Table("tConfig", Schema="Worker")]
	[Description("Beinhaltet Einstellungen über den Worker und hat genau eine Zeile.")]
	[System.Diagnostics.DebuggerNonUserCode()]
	public class ConfigEntityBase : EntityBase
	{
		
		protected int? _requestStatus;
		
		protected int? _requestSource;
		
		protected string _emailSchedule;
		
		[Column("nRequestStatus", TypeName="int")]
		[Description("Den Worker auffordern eine der folgenden Aktionen durchzuführen: 0=Beenden.")]
		public virtual int? RequestStatus {
			get {
				return Get<int?>(this._requestStatus);
			}
			set {
				Set<int?>(ref this._requestStatus, value);
			}
		}
		
		[Column("nRequestSource", TypeName="int")]
		[Description("Gibt den Grund bzw. das Programm an welches den Wert in nRequestStatus geändert hat.")]
		public virtual int? RequestSource {
			get {
				return Get<int?>(this._requestSource);
			}
			set {
				Set<int?>(ref this._requestSource, value);
			}
		}
		
		[Column("cEmailSchedule", TypeName="nvarchar")]
		[MaxLength(100)]
		[Description("E-Mail an die Statusmeldungen geschickt werden.")]
		public virtual string EmailSchedule {
			get {
				return Get<string>(this._emailSchedule);
			}
			set {
				Set<string>(ref this._emailSchedule, value);
			}
		}
		
		protected override void CopyTo(Entities.EntityBase item)
		{
			if ((item != null))
			{
				Entities.Worker.ConfigEntityBase entity = (item as Entities.Worker.ConfigEntityBase);
				if ((entity != null))
				{
					this.CopyTo(entity);
				}
			}
		}
		
		protected virtual void CopyTo(Entities.Worker.ConfigEntityBase entity)
		{
			entity._requestStatus = this._requestStatus;
			entity._requestSource = this._requestSource;
			entity._emailSchedule = this._emailSchedule;
		}
	}
}
