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

    [Table("tAuftragPositionTeilmengenKonfiguration", Schema = "Verkauf")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public class AuftragPositionTeilmengenKonfigurationEntityBase : EntityBase
    {
        protected int _dimensionId;

        [Column("kDimension", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int DimensionId { get { return Get(_dimensionId); } set { Set(ref _dimensionId, value); } }

        protected int _auftragPositionId;

        [Column("kAuftragPosition", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int AuftragPositionId { get { return Get(_auftragPositionId); } set { Set(ref _auftragPositionId, value); } }

        protected decimal _value;

        [Column("fValue", TypeName = "decimal")]
        public virtual decimal Value { get { return Get(_value); } set { Set(ref _value, value); } }

        protected decimal _groundValue;

        [Column("fGroundValue", TypeName = "decimal")]
        public virtual decimal GroundValue { get { return Get(_groundValue); } set { Set(ref _groundValue, value); } }

        protected int? _massEinheitId;

        [Column("kMassEinheit", TypeName = "int")]
        public virtual int? MassEinheitId { get { return Get(_massEinheitId); } set { Set(ref _massEinheitId, value); } }

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var concreteItem = item as AuftragPositionTeilmengenKonfigurationEntityBase;
                if (concreteItem != null)
                {
                    this.CopyTo(concreteItem);
                }
            }
        }

        protected virtual void CopyTo(AuftragPositionTeilmengenKonfigurationEntityBase entity)
        {
            entity._dimensionId = this._dimensionId;
            entity._auftragPositionId = this._auftragPositionId;
            entity._value = this._value;
            entity._groundValue = this._groundValue;
            entity._massEinheitId = this._massEinheitId;
        }

        public static class Constraints
        {
            /// <summary>
            /// Prim√§rschl√ºssel auf [kAuftragPosition][kDimension][PK_Verkauf_tAuftragPositionTeilmengenKonfiguration]
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_Verkauf_tAuftragPositionTeilmengenKonfiguration = new PrimaryKeyConstraint("PK_Verkauf_tAuftragPositionTeilmengenKonfiguration", new string[] { "kAuftragPosition", "kDimension" });
        }
    }
}
