namespace CYLATRO.Database.Entities.Verkauf
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using CYLATRO.Domain.Base;
    using CYLATRO.Database.Structure;
    using CYLATRO.Keys;
    using CYLATRO.Data.Contracts;
    using CYLATRO.Data.Contracts.Keys;

    [Table("tAuftragRechnung", Schema = "Verkauf")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public class AuftragRechnungEntityBase : EntityBase
    {
        protected int _auftragId;

        [Column("kAuftrag", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int AuftragId { get { return Get(_auftragId); } set { Set(ref _auftragId, value); } }

        protected int _rechnungId;

        [Column("kRechnung", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int RechnungId { get { return Get(_rechnungId); } set { Set(ref _rechnungId, value); } }

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var concreteItem = item as AuftragRechnungEntityBase;
                if (concreteItem != null)
                {
                    this.CopyTo(concreteItem);
                }
            }
        }

        protected virtual void CopyTo(AuftragRechnungEntityBase entity)
        {
            entity._auftragId = this._auftragId;
            entity._rechnungId = this._rechnungId;
        }

        public static class Constraints
        {
            /// <summary>
            /// Prim√§rschl√ºssel auf [kAuftrag][kRechnung][PK_Verkauf_tAuftragRechnung]
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_Verkauf_tAuftragRechnung = new PrimaryKeyConstraint("PK_Verkauf_tAuftragRechnung", new string[] { "kAuftrag", "kRechnung" });
        }
    }
}
