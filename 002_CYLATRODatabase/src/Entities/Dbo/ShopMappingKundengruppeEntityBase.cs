namespace CYLATRO.Database.Entities.Dbo
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    using CYLATRO.Database.Structure;

    /// <summary>
    /// The base class for the <see cref="ShopMappingKundengruppeEntity"/> class.
    /// </summary>
    /// <remarks>
    /// Do not change this code. Any changes will be lost if the code is regenerated.
    /// </remarks>
    [Table("tShopMappingKundengruppe", Schema = "dbo")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShopMappingKundengruppeEntityBase : EntityBase
    {
		
        #region Fields
		
        /// <summary>
        /// Stores the data for the <see cref="KundengruppeId"/> property.
        /// </summary>
        protected int _kundengruppeId;
		
        /// <summary>
        /// Stores the data for the <see cref="ShopId"/> property.
        /// </summary>
        protected int _shopId;
		
        /// <summary>
        /// Stores the data for the <see cref="PKShop"/> property.
        /// </summary>
        protected string _pKShop;
		
        /// <summary>
        /// Stores the data for the <see cref="NameShop"/> property.
        /// </summary>
        protected string _nameShop;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShopMappingKundengruppeEntityBase" /> class.
        /// </summary>
        public ShopMappingKundengruppeEntityBase()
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
            /// dbo.PK_dbo_tShopMappingKundengruppe
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_dbo_tShopMappingKundengruppe = new PrimaryKeyConstraint("PK_dbo_tShopMappingKundengruppe", "kKundengruppe", "kShop");
        }	
        #endregion Constraint Definitions

        #region Public Properties

        /// <summary>
        /// Gets or sets the <c>kKundengruppe</c> column value.
        /// </summary>
        /// <value>The <c>kKundengruppe</c> column value.</value>
        [Column("kKundengruppe", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int KundengruppeId
        {
            // The composite key (kKundengruppe, kShop) allows one mapping per customer group and
            // shop; both parts must be assigned by the caller.
            get { return Get(_kundengruppeId); }
            set { Set(ref _kundengruppeId, value, "KundengruppeId"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>kShop</c> column value.
        /// </summary>
        /// <value>The <c>kShop</c> column value.</value>
        [Column("kShop", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int ShopId
        {
            get { return Get(_shopId); }
            set { Set(ref _shopId, value, "ShopId"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>cPKShop</c> column value.
        /// </summary>
        /// <value>The <c>cPKShop</c> column value.</value>
        [Column("cPKShop", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string PKShop
        {
            // PKShop holds the shop-side identifier as text of at most 50 characters, because its
            // format depends on the shop.
            get { return Get(_pKShop); }
            set { Set(ref _pKShop, value, "PKShop"); }
        }
		
        /// <summary>
        /// Gets or sets the <c>cNameShop</c> column value.
        /// </summary>
        /// <value>The <c>cNameShop</c> column value.</value>
        [Column("cNameShop", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string NameShop
        {
            get { return Get(_nameShop); }
            set { Set(ref _nameShop, value, "NameShop"); }
        }
        #endregion Public Properties

        #region Methods
        /// <inheritDoc />
        protected override void CopyTo(EntityBase item)
        {
            // Copying into null or an unrelated entity type does nothing.
            if (item != null)
            {
                var typedItem = item as ShopMappingKundengruppeEntityBase;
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
        protected virtual void CopyTo(ShopMappingKundengruppeEntityBase entity)
        {
            // The composite key fields are copied first, so the target points at the same mapping
            // row.
            entity._kundengruppeId = _kundengruppeId;
            entity._shopId = _shopId;
            entity._pKShop = _pKShop;
            entity._nameShop = _nameShop;
        }

        #endregion Methods
    }
}
