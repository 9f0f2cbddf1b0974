using CYLATRO.Domain.Base;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.WMS
{
	#region Entity

	[Table("tWMSErrorLogController", Schema = "WMS")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode]
	public class WMSErrorLogControllerEntityBase : EntityBase
	{
		#region Constructors

		public WMSErrorLogControllerEntityBase()
		{
		}

		#endregion

		#region Clone/Copy

		protected override void CopyTo(EntityBase item)
		{
			if (item != null && item is WMSErrorLogControllerEntityBase && item != null)
			{
				CopyTo(item as WMSErrorLogControllerEntityBase);
			}
		}

		protected virtual void CopyTo(WMSErrorLogControllerEntityBase entity)
		{
			entity._prozess = _prozess;
			entity._quelle = _quelle;
			entity._aktiv = _aktiv;
			entity._level = _level;
			entity._arbeitsPlatz = _arbeitsPlatz;
			entity._benutzerId = _benutzerId;
			entity._saveMethod = _saveMethod;
			entity._startZeit = _startZeit;
			entity._endZeit = _endZeit;
			entity._warenlagerId = _warenlagerId;
		}

		#endregion

		#region Properties

		protected int _prozess;
        [Column("nProzess", TypeName = "int")]
		public virtual int Prozess
		{
			get
			{
				return Get<int>(_prozess, "Prozess");
			}
			set
			{
				Set<int>(ref _prozess, value, "Prozess");
			}
		}

		protected string _quelle;
        [Column("cQuelle", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string Quelle
		{
			get
			{
				return Get<string>(_quelle, "Quelle");
			}
			set
			{
				Set<string>(ref _quelle, value, "Quelle");
			}
		}

		protected byte _aktiv;
        [Column("nAktiv", TypeName = "tinyint")]
		public virtual byte Aktiv
		{
			get
			{
				return Get<byte>(_aktiv, "Aktiv");
			}
			set
			{
				Set<byte>(ref _aktiv, value, "Aktiv");
			}
		}

		protected int _level;
        [Column("nLevel", TypeName = "int")]
		public virtual int Level
		{
			get
			{
				return Get<int>(_level, "Level");
			}
			set
			{
				Set<int>(ref _level, value, "Level");
			}
		}

		protected string _arbeitsPlatz;
        [Column("cArbeitsPlatz", TypeName = "nvarchar")]
		[MaxLength(4000)]
		public virtual string ArbeitsPlatz
		{
			get
			{
				return Get<string>(_arbeitsPlatz, "ArbeitsPlatz");
			}
			set
			{
				Set<string>(ref _arbeitsPlatz, value, "ArbeitsPlatz");
			}
		}

		protected int? _benutzerId;
        [Column("kBenutzer", TypeName = "int")]
		public virtual int? BenutzerId
		{
			get
			{
				return Get<int?>(_benutzerId, "BenutzerId");
			}
			set
			{
				Set<int?>(ref _benutzerId, value, "BenutzerId");
			}
		}

		protected int _saveMethod;
        [Column("nSaveMethod", TypeName = "int")]
		public virtual int SaveMethod
		{
			get
			{
				return Get<int>(_saveMethod, "SaveMethod");
			}
			set
			{
				Set<int>(ref _saveMethod, value, "SaveMethod");
			}
		}

		protected DateTime _startZeit;
        [Column("dStartZeit", TypeName = "datetime")]
		public virtual DateTime StartZeit
		{
			get
			{
				return Get<DateTime>(_startZeit, "StartZeit");
			}
			set
			{
				Set<DateTime>(ref _startZeit, value, "StartZeit");
			}
		}

		protected DateTime _endZeit;
        [Column("dEndZeit", TypeName = "datetime")]
		public virtual DateTime EndZeit
		{
			get
			{
				return Get<DateTime>(_endZeit, "EndZeit");
			}
			set
			{
				Set<DateTime>(ref _endZeit, value, "EndZeit");
			}
		}

		protected int _warenlagerId;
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

		#endregion
	}

	#endregion
}
