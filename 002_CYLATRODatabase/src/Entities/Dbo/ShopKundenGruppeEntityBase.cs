namespace CYLATRO.Database.Entities.Dbo
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    using CYLATRO.Database.Structure;

    /// <summary>
    /// The base class for the <see cref="ShopKundenGruppeEntity"/> class.
    /// </summary>
    /// <remarks>
    /// Do not change this code. Any changes will be lost if the code is regenerated.
    /// </remarks>
    [Table("tShopKundenGruppe", Schema = "dbo")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShopKundenGruppeEntityBase : EntityBase
    {
		
        #region Fields
		
        /// <summary>
        /// Stores the data for the <see cref="WebShopId"/> property.
        /// </summary>
        protected int _webShopId;
		
        /// <summary>
        /// Stores the data for the <see cref="KundenGruppeId"/> property.
        /// </summary>
        protected int _kundenGruppeId;
		
        /// <summary>
        /// Stores the data for the <see cref="Standard"/> property.
        /// </summary>
        protected byte? _standard;
		
        /// <summary>
        /// Stores the data for the <see cref="Id"/> property.
        /// </summary>
        protected int _id;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShopKundenGruppeEntityBase" /> class.
        /// </summary>
        public ShopKundenGruppeEntityBase()
        {
        }		

        #endregion Constructors

        #region Constraint Definitions

        /// <summary>
        /// Encapsulate the constraints defined on this table.
        /// </summary>
        public static class Constraints
        {
            /// <summary>
            /// dbo.PK_dbo_tShopKundenGruppe
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_dbo_tShopKundenGruppe = new PrimaryKeyConstraint("PK_dbo_tShopKundenGruppe", "kShopKundengruppe");
        }	
        #endregion Constraint Definitions

        #region Public Properties

        /// <summary>
        /// Gets or sets the <c>kWebShop</c> column value.
        /// </summary>
        /// <value>The <c>kWebShop</c> column value.</value>
        [Column("kWebShop", TypeName = "int")]
        public virtual int WebShopId
        {
            // kWebShop carries no foreign key or constraint here; the derived entity treats 0 and
            // -1 as all shops.
            get { return Get(_webShopId); }
            set { Set(ref _webShopId, value, "WebShopId"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>kKundenGruppe</c> column value.
        /// </summary>
        /// <value>The <c>kKundenGruppe</c> column value.</value>
        [Column("kKundenGruppe", TypeName = "int")]
        public virtual int KundenGruppeId
        {
            get { return Get(_kundenGruppeId); }
            set { Set(ref _kundenGruppeId, value, "KundenGruppeId"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>nStandard</c> column value.
        /// </summary>
        /// <value>The <c>nStandard</c> column value.</value>
        [Column("nStandard", TypeName = "tinyint")]
        public virtual byte? Standard
        {
            get { return Get(_standard); }
            set { Set(ref _standard, value, "Standard"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>kShopKundengruppe</c> column value.
        /// </summary>
        /// <value>The <c>kShopKundengruppe</c> column value.</value>
        [Column("kShopKundengruppe", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            // The key kShopKundengruppe is an identity column, so the database assigns it on
            // insert and any value set beforehand is ignored.
            get { return Get(_id); }
            set { Set(ref _id, value, "Id"); }
        }
        #endregion Public Properties

        #region Methods
        /// <inheritDoc />
        protected override void CopyTo(EntityBase item)
        {
            // A null target or one of another type is skipped without an error.
            if (item != null)
            {
                var typedItem = item as ShopKundenGruppeEntityBase;
                if (typedItem != null)
                {
                    CopyTo(typedItem);
                }
            }
        }

        /// <summary>
        /// Copies the contents of this object into the passed object.
        /// </summary>
        /// <param name="entity">The object to copy to.</param>
        protected virtual void CopyTo(ShopKundenGruppeEntityBase entity)
        {
            // Direct field writes skip Set, so no change events fire during the copy.
            entity._webShopId = _webShopId;
            entity._kundenGruppeId = _kundenGruppeId;
            entity._standard = _standard;
            // The identity key is copied as well, which makes the target represent the same
            // database row.
            entity._id = _id;
        }

        #endregion Methods
    }
}
