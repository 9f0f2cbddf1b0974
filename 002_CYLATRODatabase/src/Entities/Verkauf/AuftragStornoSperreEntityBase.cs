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

    [Table("tAuftragStornoSperre", Schema = "Verkauf")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public class AuftragStornoSperreEntityBase : EntityBase
    {
        // variable definitions
        protected int _id;
        
        protected int _auftragId;
        
        protected global::System.Guid _grund;
        
        protected string _referenz;
        
        #region Constraints

        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_Verkauf_tAuftragStornoSperre = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_Verkauf_tAuftragStornoSperre", new string[] {"kAuftragStornoSperre"});
        }

        #endregion
        
        
        [Column("kAuftragStornoSperre", TypeName="int")]
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get
            {
                return Get<int>(this._id, "Id");
            }
            set
            {
                Set<int>(ref this._id, value, "Id");
            }
        }
        
        [Column("kAuftrag", TypeName="int")]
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
        
        [Column("bGrund", TypeName="uniqueidentifier")]
        public virtual global::System.Guid Grund
        {
            get
            {
                return Get<global::System.Guid>(this._grund, "Grund");
            }
            set
            {
                Set<global::System.Guid>(ref this._grund, value, "Grund");
            }
        }
        
        [Column("cReferenz", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual string Referenz
        {
            get
            {
                return Get<string>(this._referenz, "Referenz");
            }
            set
            {
                Set<string>(ref this._referenz, value, "Referenz");
            }
        }

        protected override void CopyTo(EntityBase item)
        {
            if (!global::System.Object.ReferenceEquals(item, null))
            {
                AuftragStornoSperreEntityBase t = item as AuftragStornoSperreEntityBase;
                if ((!global::System.Object.ReferenceEquals(t, null)) && (!global::System.Object.ReferenceEquals(t, null)))
                {
                    this.CopyTo(t);
                }
            }
        }
		
        protected virtual void CopyTo(AuftragStornoSperreEntityBase entity)
        {
            entity._id = this._id;
            entity._auftragId = this._auftragId;
            entity._grund = this._grund;
            entity._referenz = this._referenz;
        }
    }
}
