/*
 * Maps one row of Repricer.tMarktplatz to an IMarketplaceEntity. Column and converter attributes
 * store the marketplace key, account key and platform as int columns and the active flag as
 * tinyint. Only Active is routed through SetField of the change-tracking base class.
 * AccountViewModel reads Marketplace.IsChanged to decide whether switching accounts needs the
 * user's confirmation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Annotations;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Marketplace;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Account;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Repository.Marketplace;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Marketplace
{
    /// <summary>
    /// Marketplace entity
    /// </summary>
    [Table("tMarktplatz", Schema = "Repricer")]
    public class MarketplaceEntity : ChangeTrackableBase, IMarketplaceEntity
    {
        /// <inheritdoc/>
        public MarketplaceEntity()
        {
        }

        /// <inheritdoc/>
        public MarketplaceEntity(MarketplaceKey marketplaceKey, AccountKey account, Platform platformId, bool active)
        {
            MarketplaceKey = marketplaceKey;
            Account = account;
            PlatformId = platformId;
            // Assigns the backing field instead of the Active property, so building an entity does
            // not pass through SetField.
            _active = active;
        }

        /// <inheritdoc/>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("kMarktplatz", TypeName = "int")]
        [Converter(typeof(MarketplaceKeyConverter))]
        public MarketplaceKey MarketplaceKey { get; set; }

        /// <inheritdoc/>
        [Column("kUser", TypeName = "int")]
        [Converter(typeof(AccountKeyConverter))]
        public AccountKey Account { get; set; }

        /// <inheritdoc/>
        [Column("nPlattform", TypeName = "int")]
        public Platform PlatformId { get; set; }

        /// <summary>
        /// Backing store for Active; it exists so the setter can hand it to SetField by reference.
        /// </summary>
        private bool _active;

        /// <inheritdoc/>
        [Column("nAktiv", TypeName = "tinyint")]
        public bool Active
        {
            get => _active;
            // SetField gets the field by reference. Only this property passes through it; the key,
            // account and platform properties are plain auto-properties.
            set => SetField(ref _active, value);
        }
    }
}
