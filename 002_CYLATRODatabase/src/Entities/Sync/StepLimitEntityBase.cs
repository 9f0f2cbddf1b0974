namespace CYLATRO.Database.Entities.Sync
{
    using CYLATRO.Database.Structure;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// <para>Enthält die maximale Anzahl zu verschickenden Daten für jeden einzelnen Step in einem Abgleich</para>
    /// <para>Table: tStepLimit</para>
    /// </summary>
    [Description("Enthält die maximale Anzahl zu verschickenden Daten für jeden einzelnen Step in einem Abgleich")]
    [Table("tStepLimit", Schema = "Sync")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StepLimitEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        public static class Constraints
        {
            public readonly static PrimaryKeyConstraint PK_Sync_tStepLimit = new PrimaryKeyConstraint("PK_Sync_tStepLimit", new string[] {"kStepLimit"});
            public readonly static UniqueConstraint UQ_Sync_tStepLimit_kShop_bStepId = new UniqueConstraint("UQ_Sync_tStepLimit_kShop_bStepId", new string[] {"kShop","bStepId"});
        }

        protected int _id;
        protected int _shopId;
        protected System.Guid _stepId;
        protected string _stepName;
        protected int _currentLimit;
        protected DateTime _errorTime;
        protected int _errorCounter;

        /// <summary>
        /// <para>Interner PK des Steps.</para>
        /// </summary>
        [Description("Interner PK des Steps.")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("kStepLimit", TypeName = "int")]
        public virtual int Id
        {
            get { return this.Get(this._id, "Id"); }
            set { this.Set(ref this._id, value, "Id"); }
        }

        /// <summary>
        /// <para>Eindeutige Id des Shops.</para>
        /// </summary>
        [Description("Eindeutige Id des Shops.")]
        [Column("kShop", TypeName = "int")]
        public virtual int ShopId
        {
            get { return this.Get(this._shopId, "ShopId"); }
            set { this.Set(ref this._shopId, value, "ShopId"); }
        }

        /// <summary>
        /// <para>Eindeutige Id des Steps.</para>
        /// </summary>
        [Description("Eindeutige Id des Steps.")]
        [Column("bStepId", TypeName = "uniqueidentifier")]
        public virtual System.Guid StepId
        {
            get { return this.Get(this._stepId, "StepId"); }
            set { this.Set(ref this._stepId, value, "StepId"); }
        }

        /// <summary>
        /// <para>Name des Steps.</para>
        /// </summary>
        [Description("Name des Steps.")]
        [Column("cStepName", TypeName = "varchar")]
        [MaxLength(100)]
        public virtual string StepName
        {
            get { return this.Get(this._stepName, "StepName"); }
            set { this.Set(ref this._stepName, value, "StepName"); }
        }

        /// <summary>
        /// <para>Maximale Anzahl an Daten die verschickt werden darf.</para>
        /// </summary>
        [Description("Maximale Anzahl an Daten die verschickt werden darf.")]
        [Column("nCurrentLimit", TypeName = "int")]
        public virtual int CurrentLimit
        {
            get { return this.Get(this._currentLimit, "CurrentLimit"); }
            set { this.Set(ref this._currentLimit, value, "CurrentLimit"); }
        }

        /// <summary>
        /// <para>Zeitpunk an dem die vorherige Anzahl an Daten auf ein Fehler(Timeout) gelaufen ist.</para>
        /// </summary>
        [Description("Zeitpunk an dem die vorherige Anzahl an Daten auf ein Fehler(Timeout) gelaufen ist.")]
        [Column("dErrorTime", TypeName = "datetime")]
        public virtual DateTime ErrorTime
        {
            get { return this.Get(this._errorTime, "ErrorTime"); }
            set { this.Set(ref this._errorTime, value, "ErrorTime"); }
        }

        /// <summary>
        /// <para>Zähler für das Auftreten eines Fehler/Timeouts beim Ausführen eines Steps mit einer vorherigen definierten Anzahl an Daten</para>
        /// </summary>
        [Description("Zähler für das Auftreten eines Fehler/Timeouts beim Ausführen eines Steps mit einer vorherigen definierten Anzahl an Daten")]
        [Column("nErrorCounter", TypeName = "int")]
        public virtual int ErrorCounter
        {
            get { return this.Get(this._errorCounter, "ErrorCounter"); }
            set { this.Set(ref this._errorCounter, value, "ErrorCounter"); }
        }

        protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
        {
            if (item != null)
            {
                StepLimitEntityBase entity = item as StepLimitEntityBase;
                if (entity != null)
                {
                    if (entity != null)
                    {
                        this.CopyTo(entity);
                    }
                }
            }
        }

        protected virtual void CopyTo(StepLimitEntityBase entity)
        {
            entity._id = this._id;
            entity._shopId = this._shopId;
            entity._stepId = this._stepId;
            entity._stepName = this._stepName;
            entity._currentLimit = this._currentLimit;
            entity._errorTime = this._errorTime;
            entity._errorCounter = this._errorCounter;
        }
    }
}
