namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using CYLATRO.Database.Conversion;
    using CYLATRO.Database.Structure;
    using CYLATRO.Domain.Base;
    using CYLATRO.Shared;
    
    
    /// <summary>
    /// In der Tabelle werden Eigenschaften zu Rechnungskorrekturen gespeichert.
    ///
    /// ENTITY BASE CLASS (Class is refreshed when code is rebuilt)
    /// DO NOT CHANGE: ALL CHANGES WILL BE LOST IF CODE IS REBUILD!
    /// </summary>
    [Description("In der Tabelle werden Eigenschaften zu Rechnungskorrekturen gespeichert.")]
    [Table("tgutschrifteigenschaft", Schema="dbo")]
    [DebuggerNonUserCode()]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public class GutschrifteigenschaftEntityBase : EntityBase
    {
        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_dbo_tgutschrifteigenschaft = new PrimaryKeyConstraint(
                "PK_dbo_tgutschrifteigenschaft", 
                new string[] {
                        "kGutschriftEigenschaft"});
        }
        #region CloneObject

        protected override void CopyTo(EntityBase item)
        {
            if ((item != null))
			{
				GutschrifteigenschaftEntityBase target = item as GutschrifteigenschaftEntityBase;
				if ((target != null))
				{
					this.CopyTo(target);
				}
			}
		}
		
		protected virtual void CopyTo(GutschrifteigenschaftEntityBase entity)
        {
			entity._id = this._id;
			entity._eigenschaftWertId = this._eigenschaftWertId;
			entity._gutschriftPosId = this._gutschriftPosId;
			entity._artikelId = this._artikelId;
			entity._nettoPreis = this._nettoPreis;
			// Don't copy properties of base class EntityBase.
		}
		
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GutschrifteigenschaftEntityBase class.
		/// </summary>
		public GutschrifteigenschaftEntityBase() {
		}

        #endregion
        #region Properties

        /// <summary>
        /// Primärschlüssel der Tabelle
        /// </summary>
        [Description("Primärschlüssel der Tabelle")]
        [System.ComponentModel.DataAnnotations.Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        [Column("kGutschriftEigenschaft", TypeName="int")]
        public virtual int Id {
            get {
                return this.Get(this._id, "Id");
            }
            set {
                this.Set(ref this._id, value, "Id");
            }
        }
        
        /// <summary>
        /// Verweis auf den Primärschlüssel der Tabelle dbo.tEigenschaftWert
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tEigenschaftWert")]
        [Column("kEigenschaftWert", TypeName="int")]
        public virtual global::System.Nullable<int> EigenschaftWertId {
            get {
                return this.Get(this._eigenschaftWertId, "EigenschaftWertId");
            }
            set {
                this.Set(ref this._eigenschaftWertId, value, "EigenschaftWertId");
            }
        }
        
        /// <summary>
        /// Verweis auf den Primärschlüssel der Tabelle dbo.tGutschriftPos
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tGutschriftPos")]
        [Column("kGutschriftPos", TypeName="int")]
        public virtual global::System.Nullable<int> GutschriftPosId {
            get {
                return this.Get(this._gutschriftPosId, "GutschriftPosId");
            }
            set {
                this.Set(ref this._gutschriftPosId, value, "GutschriftPosId");
            }
        }
        
        /// <summary>
        /// Verweis auf den Primärschlüssel der Tabelle dbo.tArtikel
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tArtikel")]
        [Column("kArtikel", TypeName="int")]
        public virtual global::System.Nullable<int> ArtikelId {
            get {
                return this.Get(this._artikelId, "ArtikelId");
            }
            set {
                this.Set(ref this._artikelId, value, "ArtikelId");
            }
        }
        
        /// <summary>
        /// Netto Preis der Eigenschaft
        /// </summary>
        [Description("Netto Preis der Eigenschaft")]
        [Column("fNettoPreis", TypeName="decimal")]
        public virtual decimal NettoPreis {
            get {
                return this.Get(this._nettoPreis, "NettoPreis");
            }
            set {
                this.Set(ref this._nettoPreis, value, "NettoPreis");
            }
        }
        
        #endregion
        #region Fields

        protected int _id;
        protected global::System.Nullable<int> _eigenschaftWertId;
        protected global::System.Nullable<int> _gutschriftPosId;
        protected global::System.Nullable<int> _artikelId;
        protected decimal _nettoPreis;
		#endregion
	}
}
