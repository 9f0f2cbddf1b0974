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
	/// There are no comments for vProductTakeBack in the schema.
	/// </summary>
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Table("vProductTakeBack", Schema = "Ebay" )]
    public partial class ProductTakeBackEntityBase : EntityBase
    {
		#region Members
        
        protected int _ebayuserId;
        protected int _siteId;
        protected string _profileType;
        protected string _profileId;
        protected string _profileName;
        protected string _profileDesc;


        #endregion /Members
        #region Properties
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
        /// Database column nSiteId of type int
        /// </summary>
        [Column("nSiteId", TypeName = "int")]
        public virtual int SiteId
            {
                get { return Get(_siteId); }
                set { Set(ref _siteId, value); }
        }

        /// <summary>
        /// Database column cProfileType of type nvarchar
        /// </summary>
        [Column("cProfileType", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string ProfileType
            {
                get { return Get(_profileType); }
                set { Set(ref _profileType, value); }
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

        /// <summary>
        /// Database column cProfileName of type nvarchar
        /// </summary>
        [Column("cProfileName", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string ProfileName
            {
                get { return Get(_profileName); }
                set { Set(ref _profileName, value); }
        }

        /// <summary>
        /// Database column cProfileDesc of type nvarchar
        /// </summary>
        [Column("cProfileDesc", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string ProfileDesc
            {
                get { return Get(_profileDesc); }
                set { Set(ref _profileDesc, value); }
        }


        #endregion /Properties
		#region Copying
        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                ProductTakeBackEntityBase? entity = item as ProductTakeBackEntityBase;
                if (entity != null && entity is ProductTakeBackEntityBase)
                {
	                    this.CopyTo(entity); 
				}
            }
        }

        protected virtual void CopyTo(ProductTakeBackEntityBase entity)
        {
            
            entity._ebayuserId = _ebayuserId;
            entity._siteId = _siteId;
            entity._profileType = _profileType;
            entity._profileId = _profileId;
            entity._profileName = _profileName;
            entity._profileDesc = _profileDesc;

		}
		#endregion /Copying
	}
}
