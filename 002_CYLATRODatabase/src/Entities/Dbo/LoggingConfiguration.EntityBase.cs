namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    

    #region Entity

	[Table("tLoggingConfiguration", Schema = "dbo")]
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class LoggingConfigurationEntityBase : global::CYLATRO.Database.Entities.EntityBase
	{
        #region Backing fields

		protected byte _logsitzungTypId;
		protected DateTime _logDateEnd;
		protected bool _disableLogging;
		protected int _aufbewahrungErfolgreich;
		protected int _aufbewahrungFehlerhaft;

        #endregion

        #region Constraints

        public static class Constraints
        {
            public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tLoggingConfiguration = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(
				"PK_dbo_tLoggingConfiguration",
				"kLogsitzungTyp"
			);
        }
        #endregion

        #region Properties

		[Column("kLogsitzungTyp", TypeName = "tinyint")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual byte LogsitzungTypId
		{
		    get { return Get<byte>(_logsitzungTypId); }
		    set { Set(ref _logsitzungTypId, value); }
		}

		[Column("dLogDateEnd", TypeName = "datetime")]
		public virtual DateTime LogDateEnd
		{
		    get { return Get<DateTime>(_logDateEnd); }
		    set { Set(ref _logDateEnd, value); }
		}

		[Column("nDisableLogging", TypeName = "bit")]
		public virtual bool DisableLogging
		{
		    get { return Get<bool>(_disableLogging); }
		    set { Set(ref _disableLogging, value); }
		}

		/// <summary>
		/// Gibt in Tagen an wie lange eine erfolgreiche Logsitzung aufbewahrt wird.
		/// </summary>
		[Description(@"Gibt in Tagen an, wie lange eine erfolgreiche Logsitzung aufbewahrt wird.")]
		[Column("nAufbewahrungErfolgreich", TypeName = "int")]
		public virtual int AufbewahrungErfolgreich
		{
		    get { return Get<int>(_aufbewahrungErfolgreich); }
		    set { Set(ref _aufbewahrungErfolgreich, value); }
		}

		/// <summary>
		/// Gibt in Tagen an wie lange eine fehlerhafte Logsitzung aufbewahrt wird.
		/// </summary>
		[Description(@"Gibt in Tagen an, wie lange eine fehlerhafte Logsitzung aufbewahrt wird.")]
		[Column("nAufbewahrungFehlerhaft", TypeName = "int")]
		public virtual int AufbewahrungFehlerhaft
		{
		    get { return Get<int>(_aufbewahrungFehlerhaft); }
		    set { Set(ref _aufbewahrungFehlerhaft, value); }
		}
		#endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var entity = item as LoggingConfigurationEntityBase;
                if (entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        protected virtual void CopyTo(LoggingConfigurationEntityBase entity)
        {
	        entity._logsitzungTypId = _logsitzungTypId;
	        entity._logDateEnd = _logDateEnd;
	        entity._disableLogging = _disableLogging;
	        entity._aufbewahrungErfolgreich = _aufbewahrungErfolgreich;
	        entity._aufbewahrungFehlerhaft = _aufbewahrungFehlerhaft;
        }
	}
    #endregion
}
