using System;
using CYLATRO.Database.Structure;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Database.Entities.Logging
{
    /// <summary>
    /// Represents the configurable data entity of <c>Logging.tAuftragLog</c>
    /// </summary>
    public partial class AuftragLogEntity : AuftragLogEntityBase
    {
    }

    /// <summary>
    /// Represents the fixed data entity of <c>Logging.tAuftragLog</c>
    /// </summary>
    [Description("Tabelle für GoBD-konformes Loggen (Auftrag)")]
    [Table("tAuftragLog", Schema = "Logging")]
    [global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public partial class AuftragLogEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        #region Schema

        /// <summary>
        /// Column names here must match the database table; the property names differ, so renaming
        /// a property must not touch these lists.
        /// </summary>
        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Logging_tAuftragLog = new PrimaryKeyConstraint(nameof(PK_Logging_tAuftragLog), new[] { "kAuftragLog" });
            /// <summary>
            /// The unique key pairs the creation time with the identity key. Since the identity
            /// value is already unique, any row satisfies it, so it does not stop two entries from
            /// sharing one time.
            /// </summary>
            public static readonly UniqueConstraint UCX_Logging_tAuftragLog_dErstelltUtc_kAuftragLog = new UniqueConstraint(nameof(UCX_Logging_tAuftragLog_dErstelltUtc_kAuftragLog), new[] { "dErstelltUtc", "kAuftragLog" });
        }
        #endregion

        protected int _id;

        protected int _auftragId;

        protected string _auftragsNr;

        /// <summary>
        /// Nullable, so a log row may carry no record type; per the column description 0 is a quote
        /// and 1 is an order.
        /// </summary>
        protected byte? _auftragType;

        /// <summary>
        /// Stored as datetime2 and named Utc, so callers should set a UTC time; DateTime values
        /// copied here keep their Kind, but the column does not store it.
        /// </summary>
        protected DateTime _erstelltUtc;

        /// <summary>
        /// Per the column description, 0 marks the end of the log, 1 an insert, 2 an update and 3 a
        /// delete; the byte type fits the tinyint column.
        /// </summary>
        protected byte _logTyp;

        protected string _appName;

        /// <summary>
        /// XML payload kept as raw bytes in a varbinary column, so its text encoding is decided by
        /// whoever writes it.
        /// </summary>
        protected byte[] _xML;

        /// <summary>
        /// Holds the row version of the previous log entry, at most 8 bytes as in a binary(8)
        /// column; this links each entry to the one before it.
        /// </summary>
        protected byte[] _lastRowVersion;

        /// <summary>
        /// Primärschlüssel (Identity Spalte)
        /// <c>Logging.tAuftragLog.kAuftragLog</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Schlüssel der Tabelle")]
        [Column("kAuftragLog", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual Int32 Id
        {
            get { return Get<Int32>(_id); }
            set { Set(ref _id, value); }
        }

        /// <summary>
        /// <c>Logging.tAuftragLog.kAuftrag</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle Verkauf.tAuftrag")]
        [Column("kAuftrag", TypeName="int")]
        public virtual Int32 AuftragId
        {
            get { return Get<Int32>(_auftragId); }
            set { Set(ref _auftragId, value); }
        }

        /// <summary>
        /// <c>Logging.tAuftragLog.cAuftragsNr</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Auftragsnummer aus Tabelle Verkauf.tAuftrag")]
        [MaxLength(50)]
        [Column("cAuftragsNr", TypeName="nvarchar")]
        public virtual String AuftragsNr
        {
            get { return Get<String>(_auftragsNr); }
            set { Set(ref _auftragsNr, value); }
        }

        /// <summary>
        /// <c>Logging.tAuftragLog.nAuftragType</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Art des Datensatzes (0 = Angebot | 1 = Auftrag)")]
        [Column("nAuftragType", TypeName="tinyint")]
        public virtual Byte? AuftragType
        {
            get { return Get<Byte?>(_auftragType); }
            set { Set(ref _auftragType, value); }
        }

        /// <summary>
        /// <c>Logging.tAuftragLog.dErstelltUtc</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Erstelldatum des Logeintrags")]
        [Column("dErstelltUtc", TypeName="datetime2")]
        public virtual DateTime ErstelltUtc
        {
            get { return Get<DateTime>(_erstelltUtc); }
            set { Set(ref _erstelltUtc, value); }
        }

        /// <summary>
        /// <c>Logging.tAuftragLog.nLogTyp</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Art des Logeintrags (0 = LOGENDE | 1 = INSERT | 2 = UPDATE | 3 = DELETE)")]
        [Column("nLogTyp", TypeName="tinyint")]
        public virtual Byte LogTyp
        {
            get { return Get<Byte>(_logTyp); }
            set { Set(ref _logTyp, value); }
        }

        /// <summary>
        /// <c>Logging.tAuftragLog.cAppName</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Anwendungsname des Logeintrags")]
        [MaxLength(128)]
        [Column("cAppName", TypeName="nvarchar")]
        public virtual String AppName
        {
            get { return Get<String>(_appName); }
            set { Set(ref _appName, value); }
        }

        /// <summary>
        /// <c>Logging.tAuftragLog.bXML</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Alle GoBD-relevanten Daten des Auftrags (XML)")]
        [Column("bXML", TypeName="varbinary")]
        public virtual byte[] XML
        {
            get { return Get<byte[]>(_xML); }
            set { Set(ref _xML, value); }
        }

        /// <summary>
        /// <c>Logging.tAuftragLog.bLastRowVersion</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Rowversion des vorherigen Logeintrags")]
        [MaxLength(8)]
        [Column("bLastRowVersion", TypeName="binary")]
        public virtual byte[] LastRowVersion
        {
            get { return Get<byte[]>(_lastRowVersion); }
            set { Set(ref _lastRowVersion, value); }
        }

        /// <summary>
        /// Accepts any entity base and copies only when the target is this log type; a null or
        /// foreign target is ignored without error.
        /// </summary>
        protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
        {
            if(item != null)
            {
                var entityCopy = item as AuftragLogEntityBase;
                if(entityCopy != null)
                {
                    // Goes through the typed virtual overload, so derived classes can extend the
                    // copy with their own fields.
                    CopyTo(entityCopy);
                }
            }
        }

        /// <summary>
        /// Copies all fields, identity key included. Both byte arrays are shared by reference, so
        /// changing the contents of one changes the copy too.
        /// </summary>
        protected virtual void CopyTo(AuftragLogEntityBase entity)
        {
            entity._id = _id;
            entity._auftragId = _auftragId;
            entity._auftragsNr = _auftragsNr;
            entity._auftragType = _auftragType;
            entity._erstelltUtc = _erstelltUtc;
            entity._logTyp = _logTyp;
            entity._appName = _appName;
            entity._xML = _xML;
            entity._lastRowVersion = _lastRowVersion;
        }
    }
}
