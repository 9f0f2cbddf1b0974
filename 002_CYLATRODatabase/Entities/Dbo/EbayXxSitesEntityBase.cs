using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Object representation of <c>dbo.ebay_xx_sites</c> (the marketplace sites, keyed by their fixed SiteID);
    /// only the column the code names is mapped.
    /// </summary>
    [Table("ebay_xx_sites", Schema = "dbo")]
    public class EbayXxSitesEntityBase : EntityBase
    {
        protected int _siteID;

        [Column("SiteID", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int SiteID
        {
            get => Get(_siteID);
            set => Set(ref _siteID, value);
        }

        protected override void CopyTo(EntityBase item)
        {
            if (item is EbayXxSitesEntityBase entity)
                entity._siteID = _siteID;
        }
    }
}
