/*
 * Wraps the eBay user row with typed keys, boolean flags and an environment enum over its raw
 * columns. Each key or flag setter converts the value and assigns the raw column property. The
 * overridden id setters raise change notices for the matching key, so bindings to either form stay
 * current. The nullable FirmaId, EbayPayment and SonderRegel columns read back as 0 when null,
 * while their setters still store null.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects.Ebay;

    public class EbayUserEntity : EbayUserEntityBase
    {
        /// <summary>
        /// Property for <see cref="EbayUserKey"/>
        /// </summary>
        public EbayUserKey EbayUserKey
        {
            get => new EbayUserKey(this.EbayuserId);

            set => this.Set(
                kEbayUser => this.EbayuserId = kEbayUser,
                this.EbayuserId,
                (value != null ? value.kEbayUser : (int?)null) ?? default,
                nameof(this.EbayUserKey));
        }
        /// <summary>
        /// Property for <see cref="FirmaKey"/>
        /// </summary>
        public FirmaKey FirmaKey
        {
            get => new FirmaKey(this.FirmaId ?? default);

            // Unlike the other key setters there is no fallback here, so a null key stores a null
            // FirmaId. The getter above then reads that as FirmaKey(0).
            set => this.Set(
                kFirma => this.FirmaId = kFirma,
                this.FirmaId,
                (value != null ? value.kFirma : (int?)null),
                nameof(this.FirmaKey));
        }
        /// <summary>
        /// Property for <see cref="EbaySiteKey"/>
        /// </summary>
        public EbaySiteKey EbaySiteKey
        {
            get => new EbaySiteKey(this.SiteId);

            // Like the other non-nullable key setters, a null key stores the default site id.
            set => this.Set(
                kEbaySite => this.SiteId = kEbaySite,
                this.SiteId,
                (value != null ? value.kEbaySite : (int?)null) ?? default,
                nameof(this.EbaySiteKey));
        }


        #region 
        
        public override int EbayuserId
        {
            get => base.EbayuserId;
            set
            {
                // Set's result decides whether EbayUserKey also gets a change notice; an unchanged
                // id raises none.
                if (this.Set(id => base.EbayuserId = id, base.EbayuserId, value))
                {
                    this.OnPropertyChanged(nameof(this.EbayUserKey));
                }
            }
        }
        public override int? FirmaId
        {
            // The coalesce yields an int, so a stored null reads as 0 and this getter never
            // returns null.
            get => base.FirmaId ?? default;
            set
            {
                if (this.Set(id => base.FirmaId = id, base.FirmaId, value))
                {
                    this.OnPropertyChanged(nameof(this.FirmaKey));
                }
            }
        }
        public override int SiteId
        {
            get => base.SiteId;
            set
            {
                if (this.Set(id => base.SiteId = id, base.SiteId, value))
                {
                    this.OnPropertyChanged(nameof(this.EbaySiteKey));
                }
            }
        }
                
        public bool LetOfferOnlineWhenOutOfStock
        {
            // Any nonzero byte reads true, and writing stores 1 or 0. A stored 2 therefore reads
            // true, but writing true back saves 1.
            get => Convert.ToBoolean(this.OutOfStockControl);

            set => this.Set(
                outOfStockControl => OutOfStockControl = outOfStockControl,
                OutOfStockControl,
                Convert.ToByte(value),
                nameof(this.LetOfferOnlineWhenOutOfStock));
        }
                
        public bool UpdateStock
        {
            get => Convert.ToBoolean(this.LagerbestaendeAendern);

            set => this.Set(
                lagerbestaendeAendern => LagerbestaendeAendern = lagerbestaendeAendern,
                LagerbestaendeAendern,
                Convert.ToByte(value),
                nameof(this.UpdateStock));
        }
                
        public EbayUserEnvironment Environment
        {
            // Parsing ignores letter case, and a null column gives the enum default. Text that
            // matches no member name makes Enum.Parse throw.
            get => this.Umgebung != null ? (EbayUserEnvironment)Enum.Parse(typeof(EbayUserEnvironment), this.Umgebung, true) : default(EbayUserEnvironment);

            // Stores the member name from ToString, or the number as text for a value with no
            // defined name.
            set => this.Set(
                umgebung => Umgebung = umgebung,
                Umgebung,
                value.ToString(),
                nameof(this.Environment));
        }

        public override byte? EbayPayment
        {
            // Reads a stored null as 0, while the setter passes null through to the base
            // unchanged.
            get => base.EbayPayment ?? default;
            set => base.EbayPayment = value;
        }

        /// <summary>
        /// <para>
        /// Setting the additional settings to Null will set to no settings (0)
        /// </para>
        /// </summary>
        /// <seealso cref="EbayUserEntityBase.SonderRegel" />
        public override byte? SonderRegel
        {
            get => base.SonderRegel ?? default;
            set => base.SonderRegel = value;
        }
        #endregion
    }
}
