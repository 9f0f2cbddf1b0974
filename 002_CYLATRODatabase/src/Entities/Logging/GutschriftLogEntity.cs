using System;
using CYLATRO.Database.Structure;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Database.Entities.Logging
{
    /// <summary>
    /// Represents the configurable data entity of <c>Logging.tGutschriftLog</c>
    /// </summary>
    public partial class GutschriftLogEntity : GutschriftLogEntityBase
    {
    }

    /// <summary>
    /// Represents the fixed data entity of <c>Logging.tGutschriftLog</c>
    /// </summary>
    [Description("Tabelle für GoBD-konformes Loggen (Gutschriften)")]
    [Table("tGutschriftLog", Schema = "Logging")]
    [global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public partial class GutschriftLogEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        #region Schema

        /// <summary>
        /// Column names here must match the database table rather than the property names.
        /// </summary>
        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Logging_tGutschriftLog = new PrimaryKeyConstraint(nameof(PK_Logging_tGutschriftLog), new[] { "kGutschriftLog" });
            /// <summary>
            /// The constraint name mentions kAuftragLog, but its columns are dErstelltUtc and
            /// kGutschriftLog; the column list, not the name, is what applies to this table.
            /// </summary>
            public static readonly UniqueConstraint UCX_Logging_tGutschriftLog_dErstelltUtc_kAuftragLog = new UniqueConstraint(nameof(UCX_Logging_tGutschriftLog_dErstelltUtc_kAuftragLog), new[] { "dErstelltUtc", "kGutschriftLog" });
        }
        #endregion

        protected int _id;

        protected int _gutschriftId;

        protected string _gutschriftNr;

        /// <summary>
        /// Nullable credit note type; per the column description, 1 is an invoice correction, 2 a
        /// credit note, 3 a cancellation invoice, 4 a cancellation invoice correction and 5 a
        /// credit note cancellation.
        /// </summary>
        protected byte? _gutschriftType;

        /// <summary>
        /// Stored as datetime2 and named Utc, so callers should set a UTC time; the DateTime Kind
        /// is not kept by the column.
        /// </summary>
        protected DateTime _erstelltUtc;

        /// <summary>
        /// Per the column description, 0 marks the end of the log, 1 an insert, 2 an update and 3 a
        /// delete.
        /// </summary>
        protected byte _logTyp;

        protected string _appName;

        protected byte[] _xML;

        /// <summary>
        /// Row version of the previous log entry, at most 8 bytes, which chains the entries
        /// together.
        /// </summary>
        protected byte[] _lastRowVersion;

        /// <summary>
        /// Primärschlüssel (Identity Spalte)
        /// <c>Logging.tGutschriftLog.kGutschriftLog</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Schlüssel der Tabelle")]
        [Column("kGutschriftLog", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual Int32 Id
        {
            get { return Get<Int32>(_id); }
            set { Set(ref _id, value); }
        }

        /// <summary>
        /// <c>Logging.tGutschriftLog.kGutschrift</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tGutschrift")]
        [Column("kGutschrift", TypeName="int")]
        public virtual Int32 GutschriftId
        {
            get { return Get<Int32>(_gutschriftId); }
            set { Set(ref _gutschriftId, value); }
        }

        /// <summary>
        /// <c>Logging.tGutschriftLog.cGutschriftNr</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Gutschriftnummer aus Tabelle dbo.tGutschrift")]
        [MaxLength(50)]
        [Column("cGutschriftNr", TypeName="nvarchar")]
        public virtual String GutschriftNr
        {
            get { return Get<String>(_gutschriftNr); }
            set { Set(ref _gutschriftNr, value); }
        }

        /// <summary>
        /// <c>Logging.tGutschriftLog.nGutschriftType</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Art des Datensatzes (1 = Rechnungskorrektur | 2 = Gutschrift | 3 = Stornorechnung | 4 = Stornorechnungskorrektur | 5 = Stornogutschrift)")]
        [Column("nGutschriftType", TypeName="tinyint")]
        public virtual Byte? GutschriftType
        {
            get { return Get<Byte?>(_gutschriftType); }
            set { Set(ref _gutschriftType, value); }
        }

        /// <summary>
        /// <c>Logging.tGutschriftLog.dErstelltUtc</c> in database.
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
        /// <c>Logging.tGutschriftLog.nLogTyp</c> in database.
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
        /// <c>Logging.tGutschriftLog.cAppName</c> in database.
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
        /// <c>Logging.tGutschriftLog.bXML</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Alle GoBD-relevanten Daten der Gutschrift (XML)")]
        [Column("bXML", TypeName="varbinary")]
        public virtual byte[] XML
        {
            get { return Get<byte[]>(_xML); }
            set { Set(ref _xML, value); }
        }

        /// <summary>
        /// <c>Logging.tGutschriftLog.bLastRowVersion</c> in database.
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
        /// Copies only onto another credit note log entity; a null or other type is skipped without
        /// error.
        /// </summary>
        protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
        {
            if(item != null)
            {
                var entityCopy = item as GutschriftLogEntityBase;
                if(entityCopy != null)
                {
                    CopyTo(entityCopy);
                }
            }
        }

        /// <summary>
        /// Copies every field, the identity key included. The byte arrays are shared by reference,
        /// not duplicated.
        /// </summary>
        protected virtual void CopyTo(GutschriftLogEntityBase entity)
        {
            entity._id = _id;
            entity._gutschriftId = _gutschriftId;
            entity._gutschriftNr = _gutschriftNr;
            entity._gutschriftType = _gutschriftType;
            entity._erstelltUtc = _erstelltUtc;
            entity._logTyp = _logTyp;
            entity._appName = _appName;
            entity._xML = _xML;
            entity._lastRowVersion = _lastRowVersion;
        }
    }
}
