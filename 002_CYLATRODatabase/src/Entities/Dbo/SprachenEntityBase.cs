using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
using System.Diagnostics;
using CYLATRO.Domain.Base;
using log4net.Repository.Hierarchy;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// In der Tabelle werden alle Sprachen gespeichert. Nicht zu verwechseln mit der Tabelle dbo.tSpracheUsed in der die tatsächlich aktiven Sprachen gespeichert werden.
    /// </summary>
    [Description(@"In der Tabelle werden alle Sprachen gespeichert. Nicht zu verwechseln mit der Tabelle dbo.tSpracheUsed in der die tatsächlich aktiven Sprachen gespeichert werden.")]
    [Table("tSprachen", Schema = @"dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class SprachenEntityBase : EntityBase
    {
        #region Constraints
        public static class Constraints
        {
            public readonly static global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tSprachen = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tSprachen", new string[] { "kSprache" });
            public readonly static global::CYLATRO.Database.Structure.UniqueConstraint UQ_dbo_tSprachen_cISO = new global::CYLATRO.Database.Structure.UniqueConstraint("UQ_dbo_tSprachen_cISO", new string[] { "cISO" });
            public readonly static global::CYLATRO.Database.Structure.UniqueConstraint UQ_dbo_tSprachen_cISO2 = new global::CYLATRO.Database.Structure.UniqueConstraint("UQ_dbo_tSprachen_cISO2", new string[] { "cISO2" });
        }
        #endregion

        protected int _spracheId;
        protected string _nameEng;
        protected string _nameDeu;
        protected string _iSO;
        protected string _kultur;
        protected string _iSO2;

        /// <summary>
        /// Primärschlüssel der Tabelle
        /// </summary>
        [Description(@"Primärschlüssel der Tabelle")]
        [Column("kSprache", TypeName = @"int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int SpracheId
        {
            get { return Get<int>(_spracheId); }
            set { Set<int>(ref _spracheId, value); }
        }

        /// <summary>
        /// Name der Sprache in Englisch
        /// </summary>
        [Description(@"Name der Sprache in Englisch")]
        [DisplayName("NameEnglisch")]
        [Column("cNameEng", TypeName = @"nvarchar")]
        [MaxLength(255)]
        public virtual string NameEng
        {
            get { return Get<string>(_nameEng);}
            set { Set<string>(ref _nameEng, value); }
        }

        /// <summary>
        /// Name der Sprache in Deutsch
        /// </summary>
        [Description(@"Name der Sprache in Deutsch")]
        [DisplayName("NameDeutsch")]
        [Column("cNameDeu", TypeName = @"nvarchar")]
        [MaxLength(255)]
        public virtual string NameDeu
        {
            get { return Get<string>(_nameDeu);}
            set { Set<string>(ref _nameDeu, value); }
        }

        /// <summary>
        /// 3-stelliger ISO Code der Sprache
        /// </summary>
        [Description(@"3-stelliger ISO Code der Sprache")]
        [DisplayName("ISO")]
        [Column("cISO", TypeName = @"nvarchar")]
        [MaxLength(10)]
        public virtual string ISO
        {
            get { return Get<string>(_iSO);}
            set { Set<string>(ref _iSO, value); }
        }

        /// <summary>
        /// Keine Beschreibung verfügbar
        /// </summary>
        [Description(@"Keine Beschreibung verfügbar")]
        [Column("cKultur", TypeName = @"nchar")]
        [MaxLength(20)]
        public virtual string Kultur
        {
            get { return Get<string>(_kultur);}
            set { Set<string>(ref _kultur, value); }
        }

        /// <summary>
        /// 2-stelliger ISO Code der Sprache
        /// </summary>
        [Description(@"2-stelliger ISO Code der Sprache")]
        [Column("cISO2", TypeName = @"char")]
        [MaxLength(2)]
        public virtual string ISO2
        {
            get { return Get<string>(_iSO2);}
            set { Set<string>(ref _iSO2, value); }
        }

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var entity = item as global::CYLATRO.Database.Entities.Dbo.SprachenEntityBase;
                if (entity != null)
                    CopyTo(entity);
            }
        }

        protected virtual void CopyTo(global::CYLATRO.Database.Entities.Dbo.SprachenEntityBase entity)
        {
            entity._spracheId = this._spracheId;
            entity._nameEng = this._nameEng;
            entity._nameDeu = this._nameDeu;
            entity._iSO = this._iSO;
            entity._kultur = this._kultur;
            entity._iSO2 = this._iSO2;
        }
    }
}
