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
	/// There are no comments for tEbayItemProductCompliance in the schema.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Table("tEbayItemProductCompliance", Schema = "Ebay" )]
    public partial class EbayItemProductComplianceEntityBase : EntityBase
    {
		#region Members
        
        protected int _itemId;
        protected string _profileId;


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
        /// Database column cProfileId of type nvarchar
        /// </summary>
        [Column("cProfileId", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string ProfileId
            {
                get { return Get(_profileId); }
                set { Set(ref _profileId, value); }
        }


        #endregion /Properties
		#region Constraints

		public static class Constraints
		{
        	public static readonly UniqueConstraint UQ_Ebay_tEbayItemProductCompliance_kItem_cProfileId = new UniqueConstraint("UQ_Ebay_tEbayItemProductCompliance_kItem_cProfileId", "kItem", "cProfileId" );
		}

		#endregion
		#region Copying
        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                EbayItemProductComplianceEntityBase? entity = item as EbayItemProductComplianceEntityBase;
                if (entity != null && entity is EbayItemProductComplianceEntityBase)
                {
	                    this.CopyTo(entity); 
				}
            }
        }

        protected virtual void CopyTo(EbayItemProductComplianceEntityBase entity)
        {
            
            entity._itemId = _itemId;
            entity._profileId = _profileId;

		}
		#endregion /Copying
	}
}
