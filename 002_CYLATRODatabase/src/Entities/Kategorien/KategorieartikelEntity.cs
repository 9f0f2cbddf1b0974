using System;
using CYLATRO.Database.Structure;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Database.Entities.Kategorien
{
    /// <summary>
    /// Represents the configurable data entity of <c>dbo.tkategorieartikel</c>
    /// </summary>
    public partial class KategorieartikelEntity : KategorieartikelEntityBase
    {
    }

    /// <summary>
    /// Represents the fixed data entity of <c>dbo.tkategorieartikel</c>
    /// </summary>
    [Description("Diese Tabelle verknüpft Artikel und Kategorien.")]
    [Table("tkategorieartikel", Schema = "dbo")]
    [global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public partial class KategorieartikelEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        #region Schema

        /// <summary>
        /// Column names here must match the database table rather than the property names.
        /// </summary>
        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_dbo_tkategorieartikel = new PrimaryKeyConstraint(nameof(PK_dbo_tkategorieartikel), new[] { "kKategorieArtikel" });
            /// <summary>
            /// Each product and category pair may occur only once. Adding a link that already
            /// exists breaks this key, so check for it before inserting.
            /// </summary>
            public static readonly UniqueConstraint UQ_dbo_tkategorieartikel_kArtikel_kKategorie = new UniqueConstraint(nameof(UQ_dbo_tkategorieartikel_kArtikel_kKategorie), new[] { "kArtikel", "kKategorie" });
        }
        #endregion

        protected int _id;

        /// <summary>
        /// Together with the category key, this must form a pair not yet stored, as the unique
        /// constraint requires.
        /// </summary>
        protected int _artikelId;

        protected int _kategorieId;

        /// <summary>
        /// <c>dbo.tkategorieartikel.kKategorieArtikel</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Primärschlüssel der Tabelle")]
        [Column("kKategorieArtikel", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual Int32 Id
        {
            get { return Get<Int32>(_id); }
            set { Set(ref _id, value); }
        }

        /// <summary>
        /// <c>dbo.tkategorieartikel.kArtikel</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tArtikel")]
        [Column("kArtikel", TypeName="int")]
        public virtual Int32 ArtikelId
        {
            get { return Get<Int32>(_artikelId); }
            set { Set(ref _artikelId, value); }
        }

        /// <summary>
        /// <c>dbo.tkategorieartikel.kKategorie</c> in database.
        /// (This property is automatically mapped to its corresponding table column on insert.)
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tKategorie")]
        [Column("kKategorie", TypeName="int")]
        public virtual Int32 KategorieId
        {
            get { return Get<Int32>(_kategorieId); }
            set { Set(ref _kategorieId, value); }
        }

        /// <summary>
        /// Copies only onto another product and category link entity; a null or other type is
        /// skipped without error.
        /// </summary>
        protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
        {
            if(item != null)
            {
                var entityCopy = item as KategorieartikelEntityBase;
                if(entityCopy != null)
                {
                    CopyTo(entityCopy);
                }
            }
        }

        /// <summary>
        /// Copies the identity key as well, so the copy refers to the same row; clear the key
        /// before inserting it as a new link.
        /// </summary>
        protected virtual void CopyTo(KategorieartikelEntityBase entity)
        {
            entity._id = _id;
            entity._artikelId = _artikelId;
            entity._kategorieId = _kategorieId;
        }
    }
}
