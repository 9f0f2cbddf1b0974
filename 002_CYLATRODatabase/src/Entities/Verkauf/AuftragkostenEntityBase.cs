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

    [Table("tAuftragkosten", Schema = "Verkauf")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public class AuftragkostenEntityBase : EntityBase
    {
        protected int _id;

        [Column("kAuftragkosten", TypeName = "int")]
        [Key]
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get { return Get(_id); } set { Set(ref _id, value); } }

        protected int _auftragId;

        [Column("kAuftrag", TypeName = "int")]
        public virtual int AuftragId { get { return Get(_auftragId); } set { Set(ref _auftragId, value); } }

        protected int? _auftragPositionId;

        [Column("kAuftragPosition", TypeName = "int")]
        public virtual int? AuftragPositionId { get { return Get(_auftragPositionId); } set { Set(ref _auftragPositionId, value); } }

        protected string _sKU;

        [Column("cSKU", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string SKU { get { return Get(_sKU); } set { Set(ref _sKU, value); } }

        protected byte _kostentyp;

        [Column("nKostentyp", TypeName = "tinyint")]
        public virtual byte Kostentyp { get { return Get(_kostentyp); } set { Set(ref _kostentyp, value); } }

        protected decimal _summe;

        [Column("fSumme", TypeName = "decimal")]
        public virtual decimal Summe { get { return Get(_summe); } set { Set(ref _summe, value); } }

        protected string _beschreibung;

        [Column("cBeschreibung", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string Beschreibung { get { return Get(_beschreibung); } set { Set(ref _beschreibung, value); } }

        protected DateTime _berechnungsdatumUtc;

        [Column("dBerechnungsdatumUtc", TypeName = "datetime2")]
        public virtual DateTime BerechnungsdatumUtc { get { return Get(_berechnungsdatumUtc); } set { Set(ref _berechnungsdatumUtc, value); } }

        protected DateTime _erstelltUtc;

        [Column("dErstelltUtc", TypeName = "datetime2")]
        public virtual DateTime ErstelltUtc { get { return Get(_erstelltUtc); } set { Set(ref _erstelltUtc, value); } }

        protected long? _settlementPosId;

        [Column("kSettlementPos", TypeName = "bigint")]
        public virtual long? SettlementPosId { get { return Get(_settlementPosId); } set { Set(ref _settlementPosId, value); } }

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var concreteItem = item as AuftragkostenEntityBase;
                if (concreteItem != null)
                {
                    this.CopyTo(concreteItem);
                }
            }
        }

        protected virtual void CopyTo(AuftragkostenEntityBase entity)
        {
            entity._id = this._id;
            entity._auftragId = this._auftragId;
            entity._auftragPositionId = this._auftragPositionId;
            entity._sKU = this._sKU;
            entity._kostentyp = this._kostentyp;
            entity._summe = this._summe;
            entity._beschreibung = this._beschreibung;
            entity._berechnungsdatumUtc = this._berechnungsdatumUtc;
            entity._erstelltUtc = this._erstelltUtc;
            entity._settlementPosId = this._settlementPosId;
        }

        public static class Constraints
        {
            /// <summary>
            /// Prim√§rschl√ºssel auf [kAuftragkosten][PK_Verkauf_tAuftragkosten]
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_Verkauf_tAuftragkosten = new PrimaryKeyConstraint("PK_Verkauf_tAuftragkosten", new string[] { "kAuftragkosten" });
        }
    }
}
