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
    /// Diese Tabelle enthält die aktiven Sprachen.
    /// </summary>
    [Description(@"Diese Tabelle enthält die aktiven Sprachen.")]
    [Table("tSpracheUsed", Schema = @"dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class SpracheUsedEntityBase : EntityBase
    {
        #region Constraints
        public static class Constraints
        {
            public readonly static global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tSpracheUsed = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tSpracheUsed", new string[] { "kSprache" });
        }
        #endregion

        protected int _spracheId;
        protected string _nameEng;
        protected string _nameDeu;
        protected string _iSO;
        protected byte? _standard;
        protected string _kultur;
        protected string _iSO2;

        /// <summary>
        /// Primärschlüssel der Tabelle
        /// </summary>
        [Description(@"Primärschlüssel der Tabelle")]
        [Column("kSprache", TypeName = @"int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public virtual int SpracheId
        {
            get { return Get<int>(_spracheId); }
            set { Set<int>(ref _spracheId, value); }
        }

        /// <summary>
        /// Enthält den Namen in Englisch.
        /// </summary>
        [Description(@"Enthält den Namen in Englisch.")]
        [Column("cNameEng", TypeName = @"nvarchar")]
        [MaxLength(255)]
        public virtual string NameEng
        {
            get { return Get<string>(_nameEng); }
            set { Set<string>(ref _nameEng, value); }
        }

        /// <summary>
        /// Enthält den Namen in Deutsch.
        /// </summary>
        [Description(@"Enthält den Namen in Deutsch.")]
        [Column("cNameDeu", TypeName = @"nvarchar")]
        [MaxLength(255)]
        public virtual string NameDeu
        {
            get { return Get<string>(_nameDeu); }
            set { Set<string>(ref _nameDeu, value); }
        }

        /// <summary>
        /// 3-stelliger ISO Code der Sprache
        /// </summary>
        [Description(@"3-stelliger ISO Code der Sprache")]
        [Column("cISO", TypeName = @"nvarchar")]
        [MaxLength(10)]
        public virtual string ISO
        {
            get { return Get<string>(_iSO); }
            set { Set<string>(ref _iSO, value); }
        }

        /// <summary>
        /// Enthält die Flag-Markierung ob die Sprache die Standard Sprache ist. Es muss genau eine Sprache als solche markiert sein.
        /// </summary>
        [Description(@"Enthält die Flag-Markierung ob die Sprache die Standard Sprache ist. Es muss genau eine Sprache als solche markiert sein.")]
        [Column("nStandard", TypeName = @"tinyint")]
        public virtual byte? Standard
        {
            get { return Get<byte?>(_standard); }
            set { Set<byte?>(ref _standard, value); }
        }

        /// <summary>
        /// Keine Beschreibung verfügbar
        /// </summary>
        [Description(@"Keine Beschreibung verfügbar")]
        [Column("cKultur", TypeName = @"nchar")]
        [MaxLength(20)]
        public virtual string Kultur
        {
            get { return Get<string>(_kultur); }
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
            get { return Get<string>(_iSO2); }
            set { Set<string>(ref _iSO2, value); }
        }

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var entity = item as global::CYLATRO.Database.Entities.Dbo.SpracheUsedEntityBase;
                if (entity != null)
                    CopyTo(entity);
            }
        }

        protected virtual void CopyTo(global::CYLATRO.Database.Entities.Dbo.SpracheUsedEntityBase entity)
        {
            entity._spracheId = this._spracheId;
            entity._nameEng = this._nameEng;
            entity._nameDeu = this._nameDeu;
            entity._iSO = this._iSO;
            entity._standard = this._standard;
            entity._kultur = this._kultur;
            entity._iSO2 = this._iSO2;
        }
    }
}
