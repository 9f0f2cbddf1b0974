using CYLATRO.Domain.Base;
using CYLATRO.Database.Structure;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using CYLATRO.Database;

namespace CYLATRO.Database.Entities.Products
{	
	[DisplayName("Artikelbeschreibung")]
	[Description("In der Tabelle werden die Beschreibungen und Namen des Artikels in den jeweiligen Sprachen für die einzelnen Plattformen gespeichert.")]
	[Table("tArtikelBeschreibung", Schema = "dbo")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class ArtikelBeschreibungEntityBase : EntityBase
	{		
		#region Properties

        /// <summary>
        /// ArtikelId
        /// 
        /// </summary>
        [Column("kArtikel", TypeName = "int")]
        /// <summary>
        ///  Fremdschlüssel auf die Tabelle dbo.tArtikel
        /// </summary>
        [Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Description("Fremdschlüssel auf die Tabelle dbo.tArtikel")]
        public virtual int ArtikelId
        {
            get { return Get<int>(_artikelId, "ArtikelId"); }
            set { Set<int>(ref _artikelId, value, "ArtikelId"); }
        }
        protected int _artikelId;

        /// <summary>
        /// SpracheId
        /// 
        /// </summary>
        [Column("kSprache", TypeName = "int")]
        /// <summary>
        ///  Fremdschlüssel auf die Tabelle dbo.tSprache.
        /// </summary>
        [Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Description("Fremdschlüssel auf die Tabelle dbo.tSprache.")]
        public virtual int SpracheId
        {
            get { return Get<int>(_spracheId, "SpracheId"); }
            set { Set<int>(ref _spracheId, value, "SpracheId"); }
        }
        protected int _spracheId;

        /// <summary>
        /// PlattformId
        /// 
        /// </summary>
        [Column("kPlattform", TypeName = "int")]
        /// <summary>
        ///  Fremdschlüssel auf die Tabelle dbo.tPlattform
        /// </summary>
        [Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Description("Fremdschlüssel auf die Tabelle dbo.tPlattform")]
        public virtual int PlattformId
        {
            get { return Get<int>(_plattformId, "PlattformId"); }
            set { Set<int>(ref _plattformId, value, "PlattformId"); }
        }
        protected int _plattformId;

        /// <summary>
        /// ShopId
        /// 
        /// </summary>
        [Column("kShop", TypeName = "int")]
        /// <summary>
        ///  Fremdschlüssel auf die Tabelle dbo.tShop
        /// </summary>
        [Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Description("Fremdschlüssel auf die Tabelle dbo.tShop")]
        public virtual int ShopId
        {
            get { return Get<int>(_shopId, "ShopId"); }
            set { Set<int>(ref _shopId, value, "ShopId"); }
        }
        protected int _shopId;

        /// <summary>
        /// Name
        /// 
        /// </summary>
        [Column("cName", TypeName = "nvarchar")]
        /// <summary>
        ///  Der Name des Artikels.
        /// </summary>
        [Description("Der Name des Artikels.")]
        [DisplayName("Name")]
        [MaxLength(255)]
        public virtual string Name
        {
            get { return Get<string>(_name, "Name"); }
            set { Set<string>(ref _name, value, "Name"); }
        }
        protected string _name;

        /// <summary>
        /// Beschreibung
        /// 
        /// </summary>
        [Column("cBeschreibung", TypeName = "nvarchar")]
        /// <summary>
        ///  Textbeschreibung des Artikels.
        /// </summary>
        [Description("Textbeschreibung des Artikels.")]
        [DisplayName("Beschreibung")]
        public virtual string Beschreibung
        {
            get { return Get<string>(_beschreibung, "Beschreibung"); }
            set { Set<string>(ref _beschreibung, value, "Beschreibung"); }
        }
        protected string _beschreibung;

        /// <summary>
        /// KurzBeschreibung
        /// 
        /// </summary>
        [Column("cKurzBeschreibung", TypeName = "nvarchar")]
        /// <summary>
        ///  Kurze Beschreibung des Artikels.
        /// </summary>
        [Description("Kurze Beschreibung des Artikels.")]
        [DisplayName("KurzBeschreibung")]
        public virtual string KurzBeschreibung
        {
            get { return Get<string>(_kurzBeschreibung, "KurzBeschreibung"); }
            set { Set<string>(ref _kurzBeschreibung, value, "KurzBeschreibung"); }
        }
        protected string _kurzBeschreibung;

        /// <summary>
        /// UrlPfad
        /// 
        /// </summary>
        [Column("cUrlPfad", TypeName = "nvarchar")]
        /// <summary>
        ///  Der optionale URL des Produktes.
        /// </summary>
        [Description("Der optionale URL des Produktes.")]
        [DisplayName("UrlPfad")]
        [MaxLength(255)]
        public virtual string UrlPfad
        {
            get { return Get<string>(_urlPfad, "UrlPfad"); }
            set { Set<string>(ref _urlPfad, value, "UrlPfad"); }
        }
        protected string _urlPfad;

        /// <summary>
        /// MetaDescription
        /// 
        /// </summary>
        [Column("cMetaDescription", TypeName = "nvarchar")]
        /// <summary>
        ///  Enthält die Meta-Beschreibung.
        /// </summary>
        [Description("Enthält die Meta-Beschreibung.")]
        [DisplayName("MetaDescription")]
        public virtual string MetaDescription
        {
            get { return Get<string>(_metaDescription, "MetaDescription"); }
            set { Set<string>(ref _metaDescription, value, "MetaDescription"); }
        }
        protected string _metaDescription;

        /// <summary>
        /// TitleTag
        /// 
        /// </summary>
        [Column("cTitleTag", TypeName = "nvarchar")]
        /// <summary>
        ///  Die Title Tags des Artikels.
        /// </summary>
        [Description("Die Title Tags des Artikels.")]
        [DisplayName("TitleTag")]
        [MaxLength(4000)]
        public virtual string TitleTag
        {
            get { return Get<string>(_titleTag, "TitleTag"); }
            set { Set<string>(ref _titleTag, value, "TitleTag"); }
        }
        protected string _titleTag;

        /// <summary>
        /// MetaKeywords
        /// 
        /// </summary>
        [Column("cMetaKeywords", TypeName = "nvarchar")]
        /// <summary>
        ///  Enthält die Meta-Schlüsselwörter.
        /// </summary>
        [Description("Enthält die Meta-Schlüsselwörter.")]
        [MaxLength(4000)]
        public virtual string MetaKeywords
        {
            get { return Get<string>(_metaKeywords, "MetaKeywords"); }
            set { Set<string>(ref _metaKeywords, value, "MetaKeywords"); }
        }
        protected string _metaKeywords;

		#endregion //Properties

		#region Copy Methods

	    /// <summary>
        /// Copy all property values from this instance to an entity
        /// </summary>
        /// <param name="item">The entity to copy to</param>
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                ArtikelBeschreibungEntityBase target = item as ArtikelBeschreibungEntityBase;
                if (target != null)
                {
                    if (target != null)
                        this.CopyTo(target);
                }
            }
        }

        /// <summary>
        /// Copy all property values from this instance to an entity
        /// </summary>
        /// <param name="entity">The entity to copy to</param>
        protected virtual void CopyTo(ArtikelBeschreibungEntityBase entity)
        {
            entity._artikelId = this._artikelId;
            entity._spracheId = this._spracheId;
            entity._plattformId = this._plattformId;
            entity._shopId = this._shopId;
            entity._name = this._name;
            entity._beschreibung = this._beschreibung;
            entity._kurzBeschreibung = this._kurzBeschreibung;
            entity._urlPfad = this._urlPfad;
            entity._metaDescription = this._metaDescription;
            entity._titleTag = this._titleTag;
            entity._metaKeywords = this._metaKeywords;
        }
        #endregion //Copy Methods


        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_dbo_tArtikelBeschreibung = new PrimaryKeyConstraint("PK_dbo_tArtikelBeschreibung", new string[] {"kArtikel","kSprache","kPlattform","kShop"});
        } //Constraints
    }//BaseEntity
}//Namespace
