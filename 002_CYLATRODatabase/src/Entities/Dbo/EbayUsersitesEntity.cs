/*
 * Adds typed EbayUserKey and EbaySiteKey properties over the two composite key columns of the
 * user-site row. Each key is rebuilt from its id on read. The overridden id setters raise the
 * key's change notice when Set reports a change.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Data.Contracts.Keys;

    public class EbayUsersitesEntity : EbayUsersitesEntityBase
    {
        /// <summary>
        /// Property for <see cref="EbayUserKey"/>
        /// </summary>
        public EbayUserKey EbayUserKey
        {
            get => new EbayUserKey(this.EbayuserId);

            // A null user key stores 0 as EbayuserId.
            set => this.Set(
                kEbayUser => this.EbayuserId = kEbayUser,
                this.EbayuserId,
                (value != null ? value.kEbayUser : (int?)null) ?? default,
                nameof(this.EbayUserKey));
        }
        /// <summary>
        /// Property for <see cref="EbaySiteKey"/>
        /// </summary>
        public EbaySiteKey EbaySiteKey
        {
            get => new EbaySiteKey(this.SiteId);

            // A null site key stores -1, not 0 as the user key does. The cleared site then reads
            // back as EbaySiteKey(-1).
            set => this.Set(
                kEbaySite => this.SiteId = kEbaySite,
                this.SiteId,
                (value != null ? value.kEbaySite : (int?)null) ?? -1,
                nameof(this.EbaySiteKey));
        }


        #region 
        
        public override int EbayuserId
        {
            get => base.EbayuserId;
            set
            {
                if (this.Set(id => base.EbayuserId = id, base.EbayuserId, value))
                {
                    this.OnPropertyChanged(nameof(this.EbayUserKey));
                }
            }
        }
        public override int SiteId
        {
            get => base.SiteId;
            set
            {
                // The EbaySiteKey notice is raised only when Set reports that SiteId actually
                // changed.
                if (this.Set(id => base.SiteId = id, base.SiteId, value))
                {
                    this.OnPropertyChanged(nameof(this.EbaySiteKey));
                }
            }
        }
        #endregion
    }
}
