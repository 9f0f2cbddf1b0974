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

    [Table("tAuftragPositionTeilmengen", Schema = "Verkauf")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public class AuftragPositionTeilmengenEntityBase : EntityBase
    {
        protected int _auftragPositionId;

        [Column("kAuftragPosition", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int AuftragPositionId { get { return Get(_auftragPositionId); } set { Set(ref _auftragPositionId, value); } }

        protected decimal _lagerFactor;

        [Column("fLagerFactor", TypeName = "decimal")]
        public virtual decimal LagerFactor { get { return Get(_lagerFactor); } set { Set(ref _lagerFactor, value); } }

        protected int _definitionId;

        [Column("kDefinition", TypeName = "int")]
        public virtual int DefinitionId { get { return Get(_definitionId); } set { Set(ref _definitionId, value); } }

        protected decimal _preisFactor;

        [Column("fPreisFactor", TypeName = "decimal")]
        public virtual decimal PreisFactor { get { return Get(_preisFactor); } set { Set(ref _preisFactor, value); } }

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var concreteItem = item as AuftragPositionTeilmengenEntityBase;
                if (concreteItem != null)
                {
                    this.CopyTo(concreteItem);
                }
            }
        }

        protected virtual void CopyTo(AuftragPositionTeilmengenEntityBase entity)
        {
            entity._auftragPositionId = this._auftragPositionId;
            entity._lagerFactor = this._lagerFactor;
            entity._definitionId = this._definitionId;
            entity._preisFactor = this._preisFactor;
        }

        public static class Constraints
        {
            /// <summary>
            /// Prim√§rschl√ºssel auf [kAuftragPosition][PK_Verkauf_tAuftragPositionTeilmengen]
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_Verkauf_tAuftragPositionTeilmengen = new PrimaryKeyConstraint("PK_Verkauf_tAuftragPositionTeilmengen", new string[] { "kAuftragPosition" });
        }
    }
}
