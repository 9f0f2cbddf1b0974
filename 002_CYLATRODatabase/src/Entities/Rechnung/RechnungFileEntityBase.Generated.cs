using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Entity base for table/view 'tRechnungFile'.
    /// This entity is usually not read-only (depending on the table structure).
    /// You may want to use the class RechnungFileEntity instead of this one.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [Table("tRechnungFile", Schema = "Rechnung")]
    [DebuggerNonUserCode]
    public class RechnungFileEntityBase: EntityBase
    {
        protected int _id;
        protected int _rechnungId;
        protected int _fileId;
        protected int _benutzerId;
        protected string _filename;
        protected int? _dokumentTyp;

        
        /// <summary>
        /// Database column: kRechnungFile, Data type: int
        /// </summary>
        [Column("kRechnungFile", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get { return Get(_id); }
            set { Set(ref _id, value); }
        }

        /// <summary>
        /// Database column: kRechnung, Data type: int
        /// </summary>
        [Column("kRechnung", TypeName = "int")]
        public virtual int RechnungId
        {
            get { return Get(_rechnungId); }
            set { Set(ref _rechnungId, value); }
        }

        /// <summary>
        /// Database column: kFile, Data type: int
        /// </summary>
        [Column("kFile", TypeName = "int")]
        public virtual int FileId
        {
            get { return Get(_fileId); }
            set { Set(ref _fileId, value); }
        }

        /// <summary>
        /// Database column: kBenutzer, Data type: int
        /// </summary>
        [Column("kBenutzer", TypeName = "int")]
        public virtual int BenutzerId
        {
            get { return Get(_benutzerId); }
            set { Set(ref _benutzerId, value); }
        }

        /// <summary>
        /// Database column: cFilename, Data type: nvarchar
        /// </summary>
        [Column("cFilename", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Filename
        {
            get { return Get(_filename); }
            set { Set(ref _filename, value); }
        }

        /// <summary>
        /// Database column: nDokumentTyp, Data type: int
        /// </summary>
        [Column("nDokumentTyp", TypeName = "int")]
        [Description("Typ des Dokuments. 1 = Lieferschein, 2 = Rechnung")]
        public virtual int? DokumentTyp
        {
            get { return Get(_dokumentTyp); }
            set { Set(ref _dokumentTyp, value); }
        }

        /// <summary>
        /// Copies all entity properties of this instance to another instance
        /// </summary>
        /// <param name="item">Entity to copy the values to</param>
        protected override void CopyTo(EntityBase item)
        {
            if (item == null)
            {
                return;
            }

            if (item is RechnungFileEntityBase base1)
            {
                CopyTo(base1);
            }
        }

        /// <summary>
        /// Copies all entity properties of this instance to another instance
        /// </summary>
        /// <param name="entity">Entity to copy the values to</param>
        protected virtual void CopyTo(RechnungFileEntityBase entity)
        {
            entity._id = _id;
            entity._rechnungId = _rechnungId;
            entity._fileId = _fileId;
            entity._benutzerId = _benutzerId;
            entity._filename = _filename;
            entity._dokumentTyp = _dokumentTyp;
        }

        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint
                PK_Rechnung_tRechnungFile = new PrimaryKeyConstraint("PK_Rechnung_tRechnungFile", new string[] {"kRechnungFile"});
        }
    }
}
