using System;
using CYLATRO.Database.Structure;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Database.Entities.Logging
{
    /// <summary>
    /// Represents the configurable data entity of <c>Logging.tRechnungLog</c>
    /// </summary>
    public partial class RechnungLogEntity : RechnungLogEntityBase
    {
    }

    /// <summary>
    /// Represents the fixed data entity of <c>Logging.tRechnungLog</c>
    /// </summary>
    [Description("Tabelle für GoBD-konformes Loggen (Rechnungen)")]
    [Table("tRechnungLog", Schema = "Logging")]
    [global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public partial class RechnungLogEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        #region Schema

        /// <summary>
        /// Column names here must match the database table rather than the property names.
        /// </summary>
        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Logging_tRechnungLog = new PrimaryKeyConstraint(nameof(PK_Logging_tRechnungLog), new[] { "kRechnungLog" });
            /// <summary>
            /// The constraint name mentions kAuftragLog, but its columns are dErstelltUtc and
            /// kRechnungLog, which are the ones that apply.
            /// </summary>
            public static readonly UniqueConstraint UCX_Logging_tRechnungLog_dErstelltUtc_kAuftragLog = new UniqueConstraint(nameof(UCX_Logging_tRechnungLog_dErstelltUtc_kAuftragLog), new[] { "dErstelltUtc", "kRechnungLog" });
        }
        #endregion

        protected int _id;

        protected int _rechnungId;

        protected string _rechnungsNr;

        /// <summary>
        /// Stored as datetime2 and named Utc, so callers should set a UTC time; the column keeps no
        /// DateTime Kind.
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
        /// Row version of the previous log entry, at most 8 bytes, which links each invoice log row
        /// to the one before it.
        /// </summary>
        protected byte[] _lastRowVersion;

        /// <summary>
        /// Primärschlüssel (Identity Spalte)
        /// <c>Logging.tRechnungLog.kRechnungLog</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Schlüssel der Tabelle")]
        [Column("kRechnungLog", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual Int32 Id
        {
            get { return Get<Int32>(_id); }
            set { Set(ref _id, value); }
        }

        /// <summary>
        /// <c>Logging.tRechnungLog.kRechnung</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle Rechnung.tRechnung")]
        [Column("kRechnung", TypeName="int")]
        public virtual Int32 RechnungId
        {
            get { return Get<Int32>(_rechnungId); }
            set { Set(ref _rechnungId, value); }
        }

        /// <summary>
        /// <c>Logging.tRechnungLog.cRechnungsNr</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Rechnungsnummer aus Tabelle Rechnung.tRechnung")]
        [MaxLength(50)]
        [Column("cRechnungsNr", TypeName="nvarchar")]
        public virtual String RechnungsNr
        {
            get { return Get<String>(_rechnungsNr); }
            set { Set(ref _rechnungsNr, value); }
        }

        /// <summary>
        /// <c>Logging.tRechnungLog.dErstelltUtc</c> in database.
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
        /// <c>Logging.tRechnungLog.nLogTyp</c> in database.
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
        /// <c>Logging.tRechnungLog.cAppName</c> in database.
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
        /// <c>Logging.tRechnungLog.bXML</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Alle GoBD-relevanten Daten der Rechnung (XML)")]
        [Column("bXML", TypeName="varbinary")]
        public virtual byte[] XML
        {
            get { return Get<byte[]>(_xML); }
            set { Set(ref _xML, value); }
        }

        /// <summary>
        /// <c>Logging.tRechnungLog.bLastRowVersion</c> in database.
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
        /// Copies only onto another invoice log entity; a null or other type is ignored.
        /// </summary>
        protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
        {
            if(item != null)
            {
                var entityCopy = item as RechnungLogEntityBase;
                if(entityCopy != null)
                {
                    CopyTo(entityCopy);
                }
            }
        }

        /// <summary>
        /// Copies every field, the key included; the byte arrays end up shared between the source
        /// and the copy.
        /// </summary>
        protected virtual void CopyTo(RechnungLogEntityBase entity)
        {
            entity._id = _id;
            entity._rechnungId = _rechnungId;
            entity._rechnungsNr = _rechnungsNr;
            entity._erstelltUtc = _erstelltUtc;
            entity._logTyp = _logTyp;
            entity._appName = _appName;
            entity._xML = _xML;
            entity._lastRowVersion = _lastRowVersion;
        }
    }
}
