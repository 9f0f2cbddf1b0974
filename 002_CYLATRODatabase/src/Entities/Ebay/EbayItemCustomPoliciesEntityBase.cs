namespace CYLATRO.Database.Entities.Ebay
{
    using System;
    using System.CodeDom.Compiler;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Diagnostics;
	using CYLATRO.Database.Structure;
    
	using CYLATRO.Data.Contracts;
	using CYLATRO.Shared;
	
    /// <summary>
	/// There are no comments for vEbayItemCustomPolicies in the schema.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Table("vEbayItemCustomPolicies", Schema = "Ebay" )]
    public partial class EbayItemCustomPoliciesEntityBase : EntityBase
    {
		#region Members
        
        protected int _itemId;
        protected int _ebayuserId;
        protected string _id;
        protected string _type;


        #endregion /Members
        #region Properties
        /// <summary>
        /// Database column kItem of type int
        /// </summary>
        [Column("kItem", TypeName = "int")]
        public virtual int ItemId
            {
                get { return Get(_itemId); }
                set { Set(ref _itemId, value); }
        }

        /// <summary>
        /// Database column kEbayuser of type int
        /// </summary>
        [Column("kEbayuser", TypeName = "int")]
        public virtual int EbayuserId
            {
                get { return Get(_ebayuserId); }
                set { Set(ref _ebayuserId, value); }
        }

        /// <summary>
        /// Database column cId of type nvarchar
        /// </summary>
        [Column("cId", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Id
            {
                get { return Get(_id); }
                set { Set(ref _id, value); }
        }

        /// <summary>
        /// Database column cType of type nvarchar
        /// </summary>
        [Column("cType", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string Type
            {
                get { return Get(_type); }
                set { Set(ref _type, value); }
        }


        #endregion /Properties
		#region Copying
        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                EbayItemCustomPoliciesEntityBase? entity = item as EbayItemCustomPoliciesEntityBase;
                if (entity != null && entity is EbayItemCustomPoliciesEntityBase)
                {
	                    this.CopyTo(entity); 
				}
            }
        }

        protected virtual void CopyTo(EbayItemCustomPoliciesEntityBase entity)
        {
            
            entity._itemId = _itemId;
            entity._ebayuserId = _ebayuserId;
            entity._id = _id;
            entity._type = _type;

		}
		#endregion /Copying
	}
}
