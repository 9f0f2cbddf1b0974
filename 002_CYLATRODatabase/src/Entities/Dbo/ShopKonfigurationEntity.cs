/*
 * Gives a shop configuration record typed accessors over its stored columns: a ShopKey object over
 * the integer ShopId, and bool switches over byte flag columns. Every setter goes through the
 * inherited Set helper, passing a lambda that writes the underlying property, the current value,
 * the new value and the property name to report. Writing ShopId, either directly or through
 * ShopKey, also raises a change for ShopKey, so anything bound to either property sees the same
 * update.
 */
using System;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;

#pragma warning disable 108

namespace CYLATRO.Database.Entities.Dbo
{
    public class ShopKonfigurationEntity : ShopKonfigurationEntityBase
    {
        /// <summary>
        /// The getter maps an unset id to -1: ShopId 0 gives ShopKey(-1), and ShopId 7 gives
        /// ShopKey(7). The setter stores value.kShop, or 0 for a null key, so assigning null and
        /// reading back yields ShopKey(-1).
        /// </summary>
        public ShopKey ShopKey
        {
            get
            {
                return new ShopKey(this.ShopId == 0 ? -1 : this.ShopId);
            }
            set
            {
                // The lambda assigns this.ShopId, which runs the override below, so the ShopKey
                // change notification comes from that override.
                Set(
                    i => this.ShopId = i,
                    this.ShopId,
                    value?.kShop ?? 0,
                    "ShopKey");
            }
        }

        /// <summary>
        /// The override exists so that every write to the id, including one from the ShopKey
        /// setter, also notifies ShopKey.
        /// </summary>
        public override int ShopId
        {
            get => base.ShopId;
            set
            {
                // The lambda and current value use base.ShopId, because going through this.ShopId
                // would call this setter again. OnPropertyChanged runs only when Set returns true,
                // so assigning an unchanged id raises nothing extra.
                if (Set(id => base.ShopId = id, base.ShopId, value, "ShopId"))
                {
                    OnPropertyChanged("ShopKey");
                }
            }
        }

        public bool CanImport
        {
            // A null Import byte reads as false, and any non-zero byte reads as true. The setter
            // writes only 1 or 0, since Convert.ToByte turns true into 1 and false into 0.
            get => Convert.ToBoolean(this.Import ?? (byte)0);
            set => Set(
                boolValue => this.Import = boolValue,
                this.Import,
                Convert.ToByte(value),
                "CanImport");
        }

        public bool CanUpload
        {
            get => Convert.ToBoolean(this.Upload ?? (byte)0);
            set => Set(
                boolValue => this.Upload = boolValue,
                this.Upload,
                Convert.ToByte(value),
                "CanUpload");
        }

        public bool SendOnlyAssignedManufactors
        {
            get => Convert.ToBoolean(this.HerstellerGefiltertSenden);
            set => Set(
                boolValue => this.HerstellerGefiltertSenden = boolValue,
                this.HerstellerGefiltertSenden,
                Convert.ToByte(value),
                "SendOnlyAssignedManufactors");
        }

        public bool ShouldImportArticlesAndCategories
        {
            // The same byte-to-bool pattern is used here and in the later flags, with null read as
            // false. The name passed to Set is the bool property's name, not the name of the byte
            // column it writes.
            get => Convert.ToBoolean(this.ImportArtikelKategorien ?? (byte)0);
            set => Set(
                boolValue => this.ImportArtikelKategorien = boolValue,
                this.ImportArtikelKategorien,
                Convert.ToByte(value),
                "ShouldImportArticlesAndCategories");
        }

        public bool ShouldImportImages
        {
            get => Convert.ToBoolean(this.ImportBilder ?? (byte)0);
            set => Set(
                boolValue => this.ImportBilder = boolValue,
                this.ImportBilder,
                Convert.ToByte(value),
                "ShouldImportImages");
        }

        public bool ShouldImportOrdersAndCustomers
        {
            get => Convert.ToBoolean(this.ImportBestellungenKunden ?? (byte)0);
            set => Set(
                boolValue => this.ImportBestellungenKunden = boolValue,
                this.ImportBestellungenKunden,
                Convert.ToByte(value),
                "ShouldImportOrdersAndCustomers");
        }

        public bool ShouldRefreshExistingArticles
        {
            get => Convert.ToBoolean(this.ArtikelMergen ?? (byte)0);
            set => Set(
                boolValue => this.ArtikelMergen = boolValue,
                this.ArtikelMergen,
                Convert.ToByte(value),
                "ShouldRefreshExistingArticles");
        }

        public bool ShouldUploadImages
        {
            get => Convert.ToBoolean(this.UploadBilder ?? (byte)0);
            set => Set(
                boolValue => this.UploadBilder = boolValue,
                this.UploadBilder,
                Convert.ToByte(value),
                "ShouldUploadImages");
        }

        public bool ShouldUploadArticleComplete
        {
            get => Convert.ToBoolean(this.UploadArtikelKomplett ?? (byte)0);
            set => Set(
                boolValue => this.UploadArtikelKomplett = boolValue,
                this.UploadArtikelKomplett,
                Convert.ToByte(value),
                "ShouldUploadArticleComplete");
        }

        public bool ShouldUploadArticlePriceRestricted
        {
            get => Convert.ToBoolean(this.UploadArtikelPreise ?? (byte)0);
            set => Set(
                boolValue => this.UploadArtikelPreise = boolValue,
                this.UploadArtikelPreise,
                Convert.ToByte(value),
                "ShouldUploadArticlePriceRestricted");
        }

        public bool ShouldUploadArticleStockRestricted
        {
            get => Convert.ToBoolean(this.UploadArtikelBestand ?? (byte)0);
            set => Set(
                boolValue => this.UploadArtikelBestand = boolValue,
                this.UploadArtikelBestand,
                Convert.ToByte(value),
                "ShouldUploadArticleStockRestricted");
        }
    }
}
