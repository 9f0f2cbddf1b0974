/*
 * Adds an EbaySiteKey view over SiteID, with no storage of its own, and keeps its change
 * notifications in step.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    #region Usings
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
	
    using CYLATRO.Data.Contracts;
    #endregion Usings

	#region Using Aliases
	using AbstractEntity = CYLATRO.Database.Entities.EntityBase;
	using ModifiableBase = CYLATRO.Domain.Base.InterceptableObject;
	using Base = System.Object;
	#endregion Using Aliases

	public class EbayXxSitesEntity : EbayXxSitesEntityBase
	{
        /// <summary>
        /// Each read builds a new key from SiteID; writes go back through SiteID.
        /// </summary>
        public CYLATRO.Data.Contracts.Keys.EbaySiteKey EbaySiteKey { get => new(SiteID); set => Set(kEbaySite => SiteID = kEbaySite, SiteID, value.kEbaySite); }

		#region new entity logic

		public override int SiteID
		{
			get
			{
				return base.SiteID;
			}
			set
			{
				var changed = Set(id => base.SiteID = id, base.SiteID, value);
				// SiteID changes also raise a change for EbaySiteKey, which derives from it.
				if(changed)
				{
					OnPropertyChanged(nameof(EbaySiteKey));
				}
			}
		}
		#endregion new entity logic
	}
}
