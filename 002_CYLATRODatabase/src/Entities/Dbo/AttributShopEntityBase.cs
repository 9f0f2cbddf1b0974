namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Diagnostics;
	using CYLATRO.Database.Structure;
    
	using CYLATRO.Data.Contracts;
	using CYLATRO.Shared;
	
    /// <summary>
	/// In this table is stored whether an attribute exists in a shop.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Table("tAttributShop", Schema = "dbo" )]
    [Description("In der Tabelle wird gespeichert ob ein Attribut in einem Shop vorhanden ist.")]
    public partial class AttributShopEntityBase : EntityBase
    {
		#region Members
        
        protected int _attributId;
        protected int _shopId;


        #endregion /Members
        #region Properties
        /// <summary>
        /// Database column kAttribut of type int
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tAttributShop.")]
        [Column("kAttribut", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int AttributId
            {
                get { return Get(_attributId); }
                set { Set(ref _attributId, value); }
        }

        /// <summary>
        /// Database column kShop of type int
        /// </summary>
        [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tShop.")]
        [Column("kShop", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int ShopId
            {
                get { return Get(_shopId); }
                set { Set(ref _shopId, value); }
        }


        #endregion /Properties
		#region Constraints

		public static class Constraints
		{
        	public static readonly PrimaryKeyConstraint PK_dbo_tAttributShop = new PrimaryKeyConstraint("PK_dbo_tAttributShop", "kAttribut", "kShop" );
		}

		#endregion
		#region Copying
        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                AttributShopEntityBase? entity = item as AttributShopEntityBase;
                if (entity != null && entity is AttributShopEntityBase)
                {
	                    this.CopyTo(entity); 
				}
            }
        }

        protected virtual void CopyTo(AttributShopEntityBase entity)
        {
            
            entity._attributId = _attributId;
            entity._shopId = _shopId;

		}
		#endregion /Copying
	}
}
