namespace CYLATRO.Database.Entities.Verkauf
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;
    using CYLATRO.Domain.Base;
    using CYLATRO.Shared.Extensions;

    [Table("tAuftragStorno", Schema = "Verkauf")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public class AuftragStornoEntityBase : EntityBase
    {
        // variable definitions
        protected int _auftragId;
        
        protected int _benutzerId;
        
        protected int _auftragStornogrundId;
        
        protected global::System.DateTime _storniert;
        
        protected string _kommentar;
        
        #region Constraints

        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_Verkauf_tAuftragStorno = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_Verkauf_tAuftragStorno", new string[] {"kAuftrag"});
        }

        #endregion
        
        
        [Column("kAuftrag", TypeName="int")]
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int AuftragId
        {
            get
            {
                return Get<int>(this._auftragId, "AuftragId");
            }
            set
            {
                Set<int>(ref this._auftragId, value, "AuftragId");
            }
        }
        
        [Column("kBenutzer", TypeName="int")]
        public virtual int BenutzerId
        {
            get
            {
                return Get<int>(this._benutzerId, "BenutzerId");
            }
            set
            {
                Set<int>(ref this._benutzerId, value, "BenutzerId");
            }
        }
        
        [Column("kAuftragStornogrund", TypeName="int")]
        public virtual int AuftragStornogrundId
        {
            get
            {
                return Get<int>(this._auftragStornogrundId, "AuftragStornogrundId");
            }
            set
            {
                Set<int>(ref this._auftragStornogrundId, value, "AuftragStornogrundId");
            }
        }
        
        [Column("dStorniert", TypeName="datetime")]
        public virtual global::System.DateTime Storniert
        {
            get
            {
                return Get<global::System.DateTime>(this._storniert, "Storniert");
            }
            set
            {
                Set<global::System.DateTime>(ref this._storniert, value, "Storniert");
            }
        }
        
        [Column("cKommentar", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual string Kommentar
        {
            get
            {
                return Get<string>(this._kommentar, "Kommentar");
            }
            set
            {
                Set<string>(ref this._kommentar, value, "Kommentar");
            }
        }

        protected override void CopyTo(EntityBase item)
        {
            if (!global::System.Object.ReferenceEquals(item, null))
            {
                AuftragStornoEntityBase t = item as AuftragStornoEntityBase;
                if ((!global::System.Object.ReferenceEquals(t, null)) && (!global::System.Object.ReferenceEquals(t, null)))
                {
                    this.CopyTo(t);
                }
            }
        }
		
        protected virtual void CopyTo(AuftragStornoEntityBase entity)
        {
            entity._auftragId = this._auftragId;
            entity._benutzerId = this._benutzerId;
            entity._auftragStornogrundId = this._auftragStornogrundId;
            entity._storniert = this._storniert;
            entity._kommentar = this._kommentar;
        }
    }
}
