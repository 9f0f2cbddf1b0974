namespace CYLATRO.Database.Entities.Verkauf
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using CYLATRO.Domain.Base;
    using CYLATRO.Database.Structure;
    using CYLATRO.Keys;
    using CYLATRO.Data.Contracts;
    using CYLATRO.Data.Contracts.Keys;

    [Table("tAuftragFile", Schema = "Verkauf")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public class AuftragFileEntityBase : EntityBase
    {
        protected int _id;

        [Column("kAuftragFile", TypeName = "int")]
        [Key]
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get { return Get(_id); } set { Set(ref _id, value); } }

        protected int _auftragId;

        [Column("kAuftrag", TypeName = "int")]
        public virtual int AuftragId { get { return Get(_auftragId); } set { Set(ref _auftragId, value); } }

        protected int _fileId;

        [Column("kFile", TypeName = "int")]
        public virtual int FileId { get { return Get(_fileId); } set { Set(ref _fileId, value); } }

        protected int _benutzerId;

        [Column("kBenutzer", TypeName = "int")]
        public virtual int BenutzerId { get { return Get(_benutzerId); } set { Set(ref _benutzerId, value); } }

        protected string _filename;

        [Column("cFilename", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Filename { get { return Get(_filename); } set { Set(ref _filename, value); } }

        protected int? _dokumentTyp;

        [Description("Typ des Dokuments. 1 = FFN-Lieferschein, 2 = FFN-Rechnung, 3 = AmazonCustomData, 4 = FFN-Versandetikett, 5 = FFN-Sonstige")]
        [Column("nDokumentTyp", TypeName = "int")]
        public virtual int? DokumentTyp { get { return Get(_dokumentTyp); } set { Set(ref _dokumentTyp, value); } }

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var concreteItem = item as AuftragFileEntityBase;
                if (concreteItem != null)
                {
                    this.CopyTo(concreteItem);
                }
            }
        }

        protected virtual void CopyTo(AuftragFileEntityBase entity)
        {
            entity._id = this._id;
            entity._auftragId = this._auftragId;
            entity._fileId = this._fileId;
            entity._benutzerId = this._benutzerId;
            entity._filename = this._filename;
            entity._dokumentTyp = this._dokumentTyp;
        }

        public static class Constraints
        {
            /// <summary>
            /// Prim√§rschl√ºssel auf [kAuftragFile][PK_Verkauf_tAuftragFile]
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_Verkauf_tAuftragFile = new PrimaryKeyConstraint("PK_Verkauf_tAuftragFile", new string[] { "kAuftragFile" });
        }
    }
}
