using System;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Converter;

namespace CYLATRO.Database.Entities.Dbo
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;

    #region EbayUsersitesEntityBase Documentation
    /// <summary>
    /// Object representation of Entity <c><b>dbo.ebay_usersites</b></c>. <br />
    /// </summary>
    [Table("ebay_usersites", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    #endregion
    public class EbayUsersitesEntityBase: EntityBase
    {
        protected System.Int32 _ebayuserId;
        protected System.Int32 _siteId;

        
        #region Constructors
        
        public EbayUsersitesEntityBase() : base() {}

        #endregion

        #region Properties

        /// <summary>
        /// Property for <c><b>kEbayuser</b></c> (<c><b>int</b></c>).
        /// </summary>
        [Column("kEbayuser", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual System.Int32 EbayuserId
        {
            get => Get(_ebayuserId);
            set => Set(ref _ebayuserId, value);
        }

        /// <summary>
        /// Property for <c><b>SiteId</b></c> (<c><b>int</b></c>).
        /// </summary>
        [Column("SiteId", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual System.Int32 SiteId
        {
            get => Get(_siteId);
            set => Set(ref _siteId, value);
        }
        #endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item == null) return;
            
            var entity = item as EbayUsersitesEntityBase;
            if (entity == null) return;
            
            this.CopyTo(entity);
        }
        
        protected virtual void CopyTo(EbayUsersitesEntityBase entity)
        {
            entity._ebayuserId = this._ebayuserId;
            entity._siteId = this._siteId;
        }
                
        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_ebay_usersites = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_ebay_usersites", "kEbayuser", "SiteId");
        }
    }   
}
