namespace CYLATRO.Database.Entities.Amazon
{
    using System;
    using CYLATRO.Database;
    using CYLATRO.Database.Structure;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    
    /// <summary>
    /// There are no comments for CYLATRO.Database.Entities.Amazon.VcsSelfInvoice, CYLATRO.Database.EntityLib.Part1 in the schema.
    /// </summary>
    [Table("tVcsSelfInvoice", Schema="Amazon")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class VcsSelfInvoiceEntityBase : EntityBase
    {
        #region Fields
        
        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kVCSData]
        /// </summary>
        protected Int32 _vCSDataId;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kUser]
        /// </summary>
        protected Int32 _userId;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[OrderID]
        /// </summary>
        protected String _orderID;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[OrderItemID]
        /// </summary>
        protected String _orderItemID;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[SKU]
        /// </summary>
        protected String _sKU;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ProductName]
        /// </summary>
        protected String _productName;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ASIN]
        /// </summary>
        protected String _aSIN;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[QuantityPurchased]
        /// </summary>
        protected Decimal? _quantityPurchased;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingID]
        /// </summary>
        protected String _shippingID;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[TransactionID]
        /// </summary>
        protected String _transactionID;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[TransactionType]
        /// </summary>
        protected String _transactionType;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[OrderDate]
        /// </summary>
        protected DateTime? _orderDate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingDate]
        /// </summary>
        protected DateTime? _shippingDate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[Currency]
        /// </summary>
        protected String _currency;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemVatInclAmount]
        /// </summary>
        protected Decimal? _itemVatInclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemVatAmount]
        /// </summary>
        protected Decimal? _itemVatAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemVatExclAmount]
        /// </summary>
        protected Decimal? _itemVatExclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemVatRate]
        /// </summary>
        protected Decimal? _itemVatRate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromoVatInclAmount]
        /// </summary>
        protected Decimal? _itemPromoVatInclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromoVatAmount]
        /// </summary>
        protected Decimal? _itemPromoVatAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromoVatExclAmount]
        /// </summary>
        protected Decimal? _itemPromoVatExclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromoVatRate]
        /// </summary>
        protected Decimal? _itemPromoVatRate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingVatInclAmount]
        /// </summary>
        protected Decimal? _shippingVatInclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingVatAmount]
        /// </summary>
        protected Decimal? _shippingVatAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingVatExclAmount]
        /// </summary>
        protected Decimal? _shippingVatExclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingVatRate]
        /// </summary>
        protected Decimal? _shippingVatRate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingPromoVatInclAmount]
        /// </summary>
        protected Decimal? _shippingPromoVatInclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingPromoVatAmount]
        /// </summary>
        protected Decimal? _shippingPromoVatAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingPromoVatExclAmount]
        /// </summary>
        protected Decimal? _shippingPromoVatExclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingPromoVatRate]
        /// </summary>
        protected Decimal? _shippingPromoVatRate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftWrapVatInclAmount]
        /// </summary>
        protected Decimal? _giftWrapVatInclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftWrapVatAmount]
        /// </summary>
        protected Decimal? _giftWrapVatAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftWrapVatExclAmount]
        /// </summary>
        protected Decimal? _giftWrapVatExclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftWrapVatRate]
        /// </summary>
        protected Decimal? _giftWrapVatRate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromoVatInclAmount]
        /// </summary>
        protected Decimal? _giftPromoVatInclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromoVatExclAmount]
        /// </summary>
        protected Decimal? _giftPromoVatExclAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromoVatAmount]
        /// </summary>
        protected Decimal? _giftPromoVatAmount;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromoVatRate]
        /// </summary>
        protected Decimal? _giftPromoVatRate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromotionID]
        /// </summary>
        protected String _itemPromotionID;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipPromotionID]
        /// </summary>
        protected String _shipPromotionID;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromotionID]
        /// </summary>
        protected String _giftPromotionID;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BuyerVatNumber]
        /// </summary>
        protected String _buyerVatNumber;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[SellerVatNumber]
        /// </summary>
        protected String _sellerVatNumber;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[IsBusinessOrder]
        /// </summary>
        protected String _isBusinessOrder;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[PriceDesignation]
        /// </summary>
        protected String _priceDesignation;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[MarketplaceID]
        /// </summary>
        protected String _marketplaceID;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[PurchaseOrderNumber]
        /// </summary>
        protected String _purchaseOrderNumber;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[RecipientName]
        /// </summary>
        protected String _recipientName;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BuyerName]
        /// </summary>
        protected String _buyerName;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BuyerCompanyName]
        /// </summary>
        protected String _buyerCompanyName;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipServiceLevel]
        /// </summary>
        protected String _shipServiceLevel;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipAddress1]
        /// </summary>
        protected String _shipAddress1;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipAddress2]
        /// </summary>
        protected String _shipAddress2;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipAddress3]
        /// </summary>
        protected String _shipAddress3;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipCity]
        /// </summary>
        protected String _shipCity;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipState]
        /// </summary>
        protected String _shipState;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipPostalCode]
        /// </summary>
        protected String _shipPostalCode;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipCountry]
        /// </summary>
        protected String _shipCountry;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipPhoneNumber]
        /// </summary>
        protected String _shipPhoneNumber;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillingName]
        /// </summary>
        protected String _billingName;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillAddress1]
        /// </summary>
        protected String _billAddress1;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillAddress2]
        /// </summary>
        protected String _billAddress2;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillAddress3]
        /// </summary>
        protected String _billAddress3;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillCity]
        /// </summary>
        protected String _billCity;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillState]
        /// </summary>
        protected String _billState;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillPostalCode]
        /// </summary>
        protected String _billPostalCode;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillCountry]
        /// </summary>
        protected String _billCountry;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillingPhoneNumber]
        /// </summary>
        protected String _billingPhoneNumber;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipFromCity]
        /// </summary>
        protected String _shipFromCity;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipFromState]
        /// </summary>
        protected String _shipFromState;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipFromCountry]
        /// </summary>
        protected String _shipFromCountry;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipFromPostalCode]
        /// </summary>
        protected String _shipFromPostalCode;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[FulfilledBy]
        /// </summary>
        protected String _fulfilledBy;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[InvoiceNumber]
        /// </summary>
        protected String _invoiceNumber;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[InvoiceStatus]
        /// </summary>
        protected String _invoiceStatus;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[InvoiceStatusDescription]
        /// </summary>
        protected String _invoiceStatusDescription;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[LegacyCustomerOrderItemId]
        /// </summary>
        protected String _legacyCustomerOrderItemId;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[RecommendedInvoiceFormat]
        /// </summary>
        protected String _recommendedInvoiceFormat;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kBestellPos]
        /// </summary>
        protected Int32? _bestellPosId;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[CreationDate]
        /// </summary>
        protected DateTime? _creationDate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kGutschriftPos]
        /// </summary>
        protected Int32? _gutschriftPosId;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[nUploadVersuche]
        /// </summary>
        protected Int32 _uploadVersuche;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[cWawiRechnungsnummer]
        /// </summary>
        protected String _wawiRechnungsnummer;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[cWawiRechnungskorrekturnummer]
        /// </summary>
        protected String _wawiRechnungskorrekturnummer;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[UpdatedDate]
        /// </summary>
        protected DateTime? _updatedDate;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[isInvoiceCorrected]
        /// </summary>
        protected Boolean _isInvoiceCorrected;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[originalVATInvoiceNumber]
        /// </summary>
        protected String _originalVATInvoiceNumber;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[invoiceCorrectionDetails]
        /// </summary>
        protected String _invoiceCorrectionDetails;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[buyerTaxRegistrationType]
        /// </summary>
        protected String _buyerTaxRegistrationType;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[buyerEInvoiceAccountId]
        /// </summary>
        protected String _buyerEInvoiceAccountId;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[isBuyerPhysicallyPresent]
        /// </summary>
        protected Boolean _isBuyerPhysicallyPresent;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[isSellerPhysicallyPresent]
        /// </summary>
        protected Boolean _isSellerPhysicallyPresent;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationEs]
        /// </summary>
        protected String _citationEs;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationIt]
        /// </summary>
        protected String _citationIt;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationFr]
        /// </summary>
        protected String _citationFr;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationDe]
        /// </summary>
        protected String _citationDe;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationEn]
        /// </summary>
        protected String _citationEn;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[exportOutsideEu]
        /// </summary>
        protected Boolean? _exportOutsideEu;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[nInProgress]
        /// </summary>
        protected Boolean _inProgress;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[nProcessed]
        /// </summary>
        protected Boolean _processed;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kRechnung]
        /// </summary>
        protected Int32 _rechnungId;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kGutschrift]
        /// </summary>
        protected Int32 _gutschriftId;

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[IsAmazonInvoiced]
        /// </summary>
        protected Boolean _isAmazonInvoiced;
        #endregion
        
        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kVCSData]
        /// </summary>
        [Column("kVCSData", TypeName="int")]
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual System.Int32 VCSDataId
        {
            get { return this.Get(this._vCSDataId, "VCSDataId"); }
            set { this.Set(ref this._vCSDataId, value, "VCSDataId"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kUser]
        /// </summary>
        [Column("kUser", TypeName="int")]
        public virtual System.Int32 UserId
        {
            get { return this.Get(this._userId, "UserId"); }
            set { this.Set(ref this._userId, value, "UserId"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[OrderID]
        /// </summary>
        [Column("OrderID", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual System.String OrderID
        {
            get { return this.Get(this._orderID, "OrderID"); }
            set { this.Set(ref this._orderID, value, "OrderID"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[OrderItemID]
        /// </summary>
        [Column("OrderItemID", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual System.String OrderItemID
        {
            get { return this.Get(this._orderItemID, "OrderItemID"); }
            set { this.Set(ref this._orderItemID, value, "OrderItemID"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[SKU]
        /// </summary>
        [Column("SKU", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String SKU
        {
            get { return this.Get(this._sKU, "SKU"); }
            set { this.Set(ref this._sKU, value, "SKU"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ProductName]
        /// </summary>
        [Column("ProductName", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String ProductName
        {
            get { return this.Get(this._productName, "ProductName"); }
            set { this.Set(ref this._productName, value, "ProductName"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ASIN]
        /// </summary>
        [Column("ASIN", TypeName="nvarchar")]
        [MaxLength(10)]
        public virtual System.String ASIN
        {
            get { return this.Get(this._aSIN, "ASIN"); }
            set { this.Set(ref this._aSIN, value, "ASIN"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[QuantityPurchased]
        /// </summary>
        [Column("QuantityPurchased", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> QuantityPurchased
        {
            get { return this.Get(this._quantityPurchased, "QuantityPurchased"); }
            set { this.Set(ref this._quantityPurchased, value, "QuantityPurchased"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingID]
        /// </summary>
        [Column("ShippingID", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual System.String ShippingID
        {
            get { return this.Get(this._shippingID, "ShippingID"); }
            set { this.Set(ref this._shippingID, value, "ShippingID"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[TransactionID]
        /// </summary>
        [Column("TransactionID", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual System.String TransactionID
        {
            get { return this.Get(this._transactionID, "TransactionID"); }
            set { this.Set(ref this._transactionID, value, "TransactionID"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[TransactionType]
        /// </summary>
        [Column("TransactionType", TypeName="nvarchar")]
        [MaxLength(10)]
        public virtual System.String TransactionType
        {
            get { return this.Get(this._transactionType, "TransactionType"); }
            set { this.Set(ref this._transactionType, value, "TransactionType"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[OrderDate]
        /// </summary>
        [Column("OrderDate", TypeName="datetime")]
        public virtual System.Nullable<System.DateTime> OrderDate
        {
            get { return this.Get(this._orderDate, "OrderDate"); }
            set { this.Set(ref this._orderDate, value, "OrderDate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingDate]
        /// </summary>
        [Column("ShippingDate", TypeName="datetime")]
        public virtual System.Nullable<System.DateTime> ShippingDate
        {
            get { return this.Get(this._shippingDate, "ShippingDate"); }
            set { this.Set(ref this._shippingDate, value, "ShippingDate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[Currency]
        /// </summary>
        [Column("Currency", TypeName="nvarchar")]
        [MaxLength(10)]
        public virtual System.String Currency
        {
            get { return this.Get(this._currency, "Currency"); }
            set { this.Set(ref this._currency, value, "Currency"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemVatInclAmount]
        /// </summary>
        [Column("ItemVatInclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ItemVatInclAmount
        {
            get { return this.Get(this._itemVatInclAmount, "ItemVatInclAmount"); }
            set { this.Set(ref this._itemVatInclAmount, value, "ItemVatInclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemVatAmount]
        /// </summary>
        [Column("ItemVatAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ItemVatAmount
        {
            get { return this.Get(this._itemVatAmount, "ItemVatAmount"); }
            set { this.Set(ref this._itemVatAmount, value, "ItemVatAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemVatExclAmount]
        /// </summary>
        [Column("ItemVatExclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ItemVatExclAmount
        {
            get { return this.Get(this._itemVatExclAmount, "ItemVatExclAmount"); }
            set { this.Set(ref this._itemVatExclAmount, value, "ItemVatExclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemVatRate]
        /// </summary>
        [Column("ItemVatRate", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ItemVatRate
        {
            get { return this.Get(this._itemVatRate, "ItemVatRate"); }
            set { this.Set(ref this._itemVatRate, value, "ItemVatRate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromoVatInclAmount]
        /// </summary>
        [Column("ItemPromoVatInclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ItemPromoVatInclAmount
        {
            get { return this.Get(this._itemPromoVatInclAmount, "ItemPromoVatInclAmount"); }
            set { this.Set(ref this._itemPromoVatInclAmount, value, "ItemPromoVatInclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromoVatAmount]
        /// </summary>
        [Column("ItemPromoVatAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ItemPromoVatAmount
        {
            get { return this.Get(this._itemPromoVatAmount, "ItemPromoVatAmount"); }
            set { this.Set(ref this._itemPromoVatAmount, value, "ItemPromoVatAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromoVatExclAmount]
        /// </summary>
        [Column("ItemPromoVatExclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ItemPromoVatExclAmount
        {
            get { return this.Get(this._itemPromoVatExclAmount, "ItemPromoVatExclAmount"); }
            set { this.Set(ref this._itemPromoVatExclAmount, value, "ItemPromoVatExclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromoVatRate]
        /// </summary>
        [Column("ItemPromoVatRate", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ItemPromoVatRate
        {
            get { return this.Get(this._itemPromoVatRate, "ItemPromoVatRate"); }
            set { this.Set(ref this._itemPromoVatRate, value, "ItemPromoVatRate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingVatInclAmount]
        /// </summary>
        [Column("ShippingVatInclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ShippingVatInclAmount
        {
            get { return this.Get(this._shippingVatInclAmount, "ShippingVatInclAmount"); }
            set { this.Set(ref this._shippingVatInclAmount, value, "ShippingVatInclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingVatAmount]
        /// </summary>
        [Column("ShippingVatAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ShippingVatAmount
        {
            get { return this.Get(this._shippingVatAmount, "ShippingVatAmount"); }
            set { this.Set(ref this._shippingVatAmount, value, "ShippingVatAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingVatExclAmount]
        /// </summary>
        [Column("ShippingVatExclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ShippingVatExclAmount
        {
            get { return this.Get(this._shippingVatExclAmount, "ShippingVatExclAmount"); }
            set { this.Set(ref this._shippingVatExclAmount, value, "ShippingVatExclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingVatRate]
        /// </summary>
        [Column("ShippingVatRate", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ShippingVatRate
        {
            get { return this.Get(this._shippingVatRate, "ShippingVatRate"); }
            set { this.Set(ref this._shippingVatRate, value, "ShippingVatRate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingPromoVatInclAmount]
        /// </summary>
        [Column("ShippingPromoVatInclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ShippingPromoVatInclAmount
        {
            get { return this.Get(this._shippingPromoVatInclAmount, "ShippingPromoVatInclAmount"); }
            set { this.Set(ref this._shippingPromoVatInclAmount, value, "ShippingPromoVatInclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingPromoVatAmount]
        /// </summary>
        [Column("ShippingPromoVatAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ShippingPromoVatAmount
        {
            get { return this.Get(this._shippingPromoVatAmount, "ShippingPromoVatAmount"); }
            set { this.Set(ref this._shippingPromoVatAmount, value, "ShippingPromoVatAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingPromoVatExclAmount]
        /// </summary>
        [Column("ShippingPromoVatExclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ShippingPromoVatExclAmount
        {
            get { return this.Get(this._shippingPromoVatExclAmount, "ShippingPromoVatExclAmount"); }
            set { this.Set(ref this._shippingPromoVatExclAmount, value, "ShippingPromoVatExclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShippingPromoVatRate]
        /// </summary>
        [Column("ShippingPromoVatRate", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> ShippingPromoVatRate
        {
            get { return this.Get(this._shippingPromoVatRate, "ShippingPromoVatRate"); }
            set { this.Set(ref this._shippingPromoVatRate, value, "ShippingPromoVatRate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftWrapVatInclAmount]
        /// </summary>
        [Column("GiftWrapVatInclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> GiftWrapVatInclAmount
        {
            get { return this.Get(this._giftWrapVatInclAmount, "GiftWrapVatInclAmount"); }
            set { this.Set(ref this._giftWrapVatInclAmount, value, "GiftWrapVatInclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftWrapVatAmount]
        /// </summary>
        [Column("GiftWrapVatAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> GiftWrapVatAmount
        {
            get { return this.Get(this._giftWrapVatAmount, "GiftWrapVatAmount"); }
            set { this.Set(ref this._giftWrapVatAmount, value, "GiftWrapVatAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftWrapVatExclAmount]
        /// </summary>
        [Column("GiftWrapVatExclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> GiftWrapVatExclAmount
        {
            get { return this.Get(this._giftWrapVatExclAmount, "GiftWrapVatExclAmount"); }
            set { this.Set(ref this._giftWrapVatExclAmount, value, "GiftWrapVatExclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftWrapVatRate]
        /// </summary>
        [Column("GiftWrapVatRate", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> GiftWrapVatRate
        {
            get { return this.Get(this._giftWrapVatRate, "GiftWrapVatRate"); }
            set { this.Set(ref this._giftWrapVatRate, value, "GiftWrapVatRate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromoVatInclAmount]
        /// </summary>
        [Column("GiftPromoVatInclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> GiftPromoVatInclAmount
        {
            get { return this.Get(this._giftPromoVatInclAmount, "GiftPromoVatInclAmount"); }
            set { this.Set(ref this._giftPromoVatInclAmount, value, "GiftPromoVatInclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromoVatExclAmount]
        /// </summary>
        [Column("GiftPromoVatExclAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> GiftPromoVatExclAmount
        {
            get { return this.Get(this._giftPromoVatExclAmount, "GiftPromoVatExclAmount"); }
            set { this.Set(ref this._giftPromoVatExclAmount, value, "GiftPromoVatExclAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromoVatAmount]
        /// </summary>
        [Column("GiftPromoVatAmount", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> GiftPromoVatAmount
        {
            get { return this.Get(this._giftPromoVatAmount, "GiftPromoVatAmount"); }
            set { this.Set(ref this._giftPromoVatAmount, value, "GiftPromoVatAmount"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromoVatRate]
        /// </summary>
        [Column("GiftPromoVatRate", TypeName="decimal")]
        public virtual System.Nullable<System.Decimal> GiftPromoVatRate
        {
            get { return this.Get(this._giftPromoVatRate, "GiftPromoVatRate"); }
            set { this.Set(ref this._giftPromoVatRate, value, "GiftPromoVatRate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ItemPromotionID]
        /// </summary>
        [Column("ItemPromotionID", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual System.String ItemPromotionID
        {
            get { return this.Get(this._itemPromotionID, "ItemPromotionID"); }
            set { this.Set(ref this._itemPromotionID, value, "ItemPromotionID"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipPromotionID]
        /// </summary>
        [Column("ShipPromotionID", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual System.String ShipPromotionID
        {
            get { return this.Get(this._shipPromotionID, "ShipPromotionID"); }
            set { this.Set(ref this._shipPromotionID, value, "ShipPromotionID"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[GiftPromotionID]
        /// </summary>
        [Column("GiftPromotionID", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual System.String GiftPromotionID
        {
            get { return this.Get(this._giftPromotionID, "GiftPromotionID"); }
            set { this.Set(ref this._giftPromotionID, value, "GiftPromotionID"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BuyerVatNumber]
        /// </summary>
        [Column("BuyerVatNumber", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual System.String BuyerVatNumber
        {
            get { return this.Get(this._buyerVatNumber, "BuyerVatNumber"); }
            set { this.Set(ref this._buyerVatNumber, value, "BuyerVatNumber"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[SellerVatNumber]
        /// </summary>
        [Column("SellerVatNumber", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual System.String SellerVatNumber
        {
            get { return this.Get(this._sellerVatNumber, "SellerVatNumber"); }
            set { this.Set(ref this._sellerVatNumber, value, "SellerVatNumber"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[IsBusinessOrder]
        /// </summary>
        [Column("IsBusinessOrder", TypeName="nvarchar")]
        [MaxLength(5)]
        public virtual System.String IsBusinessOrder
        {
            get { return this.Get(this._isBusinessOrder, "IsBusinessOrder"); }
            set { this.Set(ref this._isBusinessOrder, value, "IsBusinessOrder"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[PriceDesignation]
        /// </summary>
        [Column("PriceDesignation", TypeName="nvarchar")]
        [MaxLength(5)]
        public virtual System.String PriceDesignation
        {
            get { return this.Get(this._priceDesignation, "PriceDesignation"); }
            set { this.Set(ref this._priceDesignation, value, "PriceDesignation"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[MarketplaceID]
        /// </summary>
        [Column("MarketplaceID", TypeName="nvarchar")]
        [MaxLength(20)]
        public virtual System.String MarketplaceID
        {
            get { return this.Get(this._marketplaceID, "MarketplaceID"); }
            set { this.Set(ref this._marketplaceID, value, "MarketplaceID"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[PurchaseOrderNumber]
        /// </summary>
        [Column("PurchaseOrderNumber", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String PurchaseOrderNumber
        {
            get { return this.Get(this._purchaseOrderNumber, "PurchaseOrderNumber"); }
            set { this.Set(ref this._purchaseOrderNumber, value, "PurchaseOrderNumber"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[RecipientName]
        /// </summary>
        [Column("RecipientName", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String RecipientName
        {
            get { return this.Get(this._recipientName, "RecipientName"); }
            set { this.Set(ref this._recipientName, value, "RecipientName"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BuyerName]
        /// </summary>
        [Column("BuyerName", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String BuyerName
        {
            get { return this.Get(this._buyerName, "BuyerName"); }
            set { this.Set(ref this._buyerName, value, "BuyerName"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BuyerCompanyName]
        /// </summary>
        [Column("BuyerCompanyName", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String BuyerCompanyName
        {
            get { return this.Get(this._buyerCompanyName, "BuyerCompanyName"); }
            set { this.Set(ref this._buyerCompanyName, value, "BuyerCompanyName"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipServiceLevel]
        /// </summary>
        [Column("ShipServiceLevel", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual System.String ShipServiceLevel
        {
            get { return this.Get(this._shipServiceLevel, "ShipServiceLevel"); }
            set { this.Set(ref this._shipServiceLevel, value, "ShipServiceLevel"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipAddress1]
        /// </summary>
        [Column("ShipAddress1", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String ShipAddress1
        {
            get { return this.Get(this._shipAddress1, "ShipAddress1"); }
            set { this.Set(ref this._shipAddress1, value, "ShipAddress1"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipAddress2]
        /// </summary>
        [Column("ShipAddress2", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String ShipAddress2
        {
            get { return this.Get(this._shipAddress2, "ShipAddress2"); }
            set { this.Set(ref this._shipAddress2, value, "ShipAddress2"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipAddress3]
        /// </summary>
        [Column("ShipAddress3", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String ShipAddress3
        {
            get { return this.Get(this._shipAddress3, "ShipAddress3"); }
            set { this.Set(ref this._shipAddress3, value, "ShipAddress3"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipCity]
        /// </summary>
        [Column("ShipCity", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String ShipCity
        {
            get { return this.Get(this._shipCity, "ShipCity"); }
            set { this.Set(ref this._shipCity, value, "ShipCity"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipState]
        /// </summary>
        [Column("ShipState", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String ShipState
        {
            get { return this.Get(this._shipState, "ShipState"); }
            set { this.Set(ref this._shipState, value, "ShipState"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipPostalCode]
        /// </summary>
        [Column("ShipPostalCode", TypeName="nvarchar")]
        [MaxLength(20)]
        public virtual System.String ShipPostalCode
        {
            get { return this.Get(this._shipPostalCode, "ShipPostalCode"); }
            set { this.Set(ref this._shipPostalCode, value, "ShipPostalCode"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipCountry]
        /// </summary>
        [Column("ShipCountry", TypeName="nvarchar")]
        [MaxLength(5)]
        public virtual System.String ShipCountry
        {
            get { return this.Get(this._shipCountry, "ShipCountry"); }
            set { this.Set(ref this._shipCountry, value, "ShipCountry"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipPhoneNumber]
        /// </summary>
        [Column("ShipPhoneNumber", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String ShipPhoneNumber
        {
            get { return this.Get(this._shipPhoneNumber, "ShipPhoneNumber"); }
            set { this.Set(ref this._shipPhoneNumber, value, "ShipPhoneNumber"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillingName]
        /// </summary>
        [Column("BillingName", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String BillingName
        {
            get { return this.Get(this._billingName, "BillingName"); }
            set { this.Set(ref this._billingName, value, "BillingName"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillAddress1]
        /// </summary>
        [Column("BillAddress1", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String BillAddress1
        {
            get { return this.Get(this._billAddress1, "BillAddress1"); }
            set { this.Set(ref this._billAddress1, value, "BillAddress1"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillAddress2]
        /// </summary>
        [Column("BillAddress2", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String BillAddress2
        {
            get { return this.Get(this._billAddress2, "BillAddress2"); }
            set { this.Set(ref this._billAddress2, value, "BillAddress2"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillAddress3]
        /// </summary>
        [Column("BillAddress3", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String BillAddress3
        {
            get { return this.Get(this._billAddress3, "BillAddress3"); }
            set { this.Set(ref this._billAddress3, value, "BillAddress3"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillCity]
        /// </summary>
        [Column("BillCity", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String BillCity
        {
            get { return this.Get(this._billCity, "BillCity"); }
            set { this.Set(ref this._billCity, value, "BillCity"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillState]
        /// </summary>
        [Column("BillState", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String BillState
        {
            get { return this.Get(this._billState, "BillState"); }
            set { this.Set(ref this._billState, value, "BillState"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillPostalCode]
        /// </summary>
        [Column("BillPostalCode", TypeName="nvarchar")]
        [MaxLength(20)]
        public virtual System.String BillPostalCode
        {
            get { return this.Get(this._billPostalCode, "BillPostalCode"); }
            set { this.Set(ref this._billPostalCode, value, "BillPostalCode"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillCountry]
        /// </summary>
        [Column("BillCountry", TypeName="nvarchar")]
        [MaxLength(5)]
        public virtual System.String BillCountry
        {
            get { return this.Get(this._billCountry, "BillCountry"); }
            set { this.Set(ref this._billCountry, value, "BillCountry"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[BillingPhoneNumber]
        /// </summary>
        [Column("BillingPhoneNumber", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String BillingPhoneNumber
        {
            get { return this.Get(this._billingPhoneNumber, "BillingPhoneNumber"); }
            set { this.Set(ref this._billingPhoneNumber, value, "BillingPhoneNumber"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipFromCity]
        /// </summary>
        [Column("ShipFromCity", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String ShipFromCity
        {
            get { return this.Get(this._shipFromCity, "ShipFromCity"); }
            set { this.Set(ref this._shipFromCity, value, "ShipFromCity"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipFromState]
        /// </summary>
        [Column("ShipFromState", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String ShipFromState
        {
            get { return this.Get(this._shipFromState, "ShipFromState"); }
            set { this.Set(ref this._shipFromState, value, "ShipFromState"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipFromCountry]
        /// </summary>
        [Column("ShipFromCountry", TypeName="nvarchar")]
        [MaxLength(5)]
        public virtual System.String ShipFromCountry
        {
            get { return this.Get(this._shipFromCountry, "ShipFromCountry"); }
            set { this.Set(ref this._shipFromCountry, value, "ShipFromCountry"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[ShipFromPostalCode]
        /// </summary>
        [Column("ShipFromPostalCode", TypeName="nvarchar")]
        [MaxLength(20)]
        public virtual System.String ShipFromPostalCode
        {
            get { return this.Get(this._shipFromPostalCode, "ShipFromPostalCode"); }
            set { this.Set(ref this._shipFromPostalCode, value, "ShipFromPostalCode"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[FulfilledBy]
        /// </summary>
        [Column("FulfilledBy", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual System.String FulfilledBy
        {
            get { return this.Get(this._fulfilledBy, "FulfilledBy"); }
            set { this.Set(ref this._fulfilledBy, value, "FulfilledBy"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[InvoiceNumber]
        /// </summary>
        [Column("InvoiceNumber", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String InvoiceNumber
        {
            get { return this.Get(this._invoiceNumber, "InvoiceNumber"); }
            set { this.Set(ref this._invoiceNumber, value, "InvoiceNumber"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[InvoiceStatus]
        /// </summary>
        [Column("InvoiceStatus", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String InvoiceStatus
        {
            get { return this.Get(this._invoiceStatus, "InvoiceStatus"); }
            set { this.Set(ref this._invoiceStatus, value, "InvoiceStatus"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[InvoiceStatusDescription]
        /// </summary>
        [Column("InvoiceStatusDescription", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String InvoiceStatusDescription
        {
            get { return this.Get(this._invoiceStatusDescription, "InvoiceStatusDescription"); }
            set { this.Set(ref this._invoiceStatusDescription, value, "InvoiceStatusDescription"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[LegacyCustomerOrderItemId]
        /// </summary>
        [Column("LegacyCustomerOrderItemId", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String LegacyCustomerOrderItemId
        {
            get { return this.Get(this._legacyCustomerOrderItemId, "LegacyCustomerOrderItemId"); }
            set { this.Set(ref this._legacyCustomerOrderItemId, value, "LegacyCustomerOrderItemId"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[RecommendedInvoiceFormat]
        /// </summary>
        [Column("RecommendedInvoiceFormat", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual System.String RecommendedInvoiceFormat
        {
            get { return this.Get(this._recommendedInvoiceFormat, "RecommendedInvoiceFormat"); }
            set { this.Set(ref this._recommendedInvoiceFormat, value, "RecommendedInvoiceFormat"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kBestellPos]
        /// </summary>
        [Column("kBestellPos", TypeName="int")]
        public virtual System.Nullable<System.Int32> BestellPosId
        {
            get { return this.Get(this._bestellPosId, "BestellPosId"); }
            set { this.Set(ref this._bestellPosId, value, "BestellPosId"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[CreationDate]
        /// </summary>
        [Column("CreationDate", TypeName="datetime")]
        public virtual System.Nullable<System.DateTime> CreationDate
        {
            get { return this.Get(this._creationDate, "CreationDate"); }
            set { this.Set(ref this._creationDate, value, "CreationDate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kGutschriftPos]
        /// </summary>
        [Column("kGutschriftPos", TypeName="int")]
        public virtual System.Nullable<System.Int32> GutschriftPosId
        {
            get { return this.Get(this._gutschriftPosId, "GutschriftPosId"); }
            set { this.Set(ref this._gutschriftPosId, value, "GutschriftPosId"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[nUploadVersuche]
        /// </summary>
        [Column("nUploadVersuche", TypeName="int")]
        public virtual System.Int32 UploadVersuche
        {
            get { return this.Get(this._uploadVersuche, "UploadVersuche"); }
            set { this.Set(ref this._uploadVersuche, value, "UploadVersuche"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[cWawiRechnungsnummer]
        /// </summary>
        [Column("cWawiRechnungsnummer", TypeName="varchar")]
        [MaxLength(50)]
        public virtual System.String WawiRechnungsnummer
        {
            get { return this.Get(this._wawiRechnungsnummer, "WawiRechnungsnummer"); }
            set { this.Set(ref this._wawiRechnungsnummer, value, "WawiRechnungsnummer"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[cWawiRechnungskorrekturnummer]
        /// </summary>
        [Column("cWawiRechnungskorrekturnummer", TypeName="varchar")]
        [MaxLength(50)]
        public virtual System.String WawiRechnungskorrekturnummer
        {
            get { return this.Get(this._wawiRechnungskorrekturnummer, "WawiRechnungskorrekturnummer"); }
            set { this.Set(ref this._wawiRechnungskorrekturnummer, value, "WawiRechnungskorrekturnummer"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[UpdatedDate]
        /// </summary>
        [Column("UpdatedDate", TypeName="datetime")]
        public virtual System.Nullable<System.DateTime> UpdatedDate
        {
            get { return this.Get(this._updatedDate, "UpdatedDate"); }
            set { this.Set(ref this._updatedDate, value, "UpdatedDate"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[isInvoiceCorrected]
        /// </summary>
        [Column("isInvoiceCorrected", TypeName="bit")]
        public virtual System.Boolean IsInvoiceCorrected
        {
            get { return this.Get(this._isInvoiceCorrected, "IsInvoiceCorrected"); }
            set { this.Set(ref this._isInvoiceCorrected, value, "IsInvoiceCorrected"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[originalVATInvoiceNumber]
        /// </summary>
        [Column("originalVATInvoiceNumber", TypeName="nvarchar")]
        [MaxLength(100)]
        public virtual System.String OriginalVATInvoiceNumber
        {
            get { return this.Get(this._originalVATInvoiceNumber, "OriginalVATInvoiceNumber"); }
            set { this.Set(ref this._originalVATInvoiceNumber, value, "OriginalVATInvoiceNumber"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[invoiceCorrectionDetails]
        /// </summary>
        [Column("invoiceCorrectionDetails", TypeName="nvarchar")]
        public virtual System.String InvoiceCorrectionDetails
        {
            get { return this.Get(this._invoiceCorrectionDetails, "InvoiceCorrectionDetails"); }
            set { this.Set(ref this._invoiceCorrectionDetails, value, "InvoiceCorrectionDetails"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[buyerTaxRegistrationType]
        /// </summary>
        [Column("buyerTaxRegistrationType", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual System.String BuyerTaxRegistrationType
        {
            get { return this.Get(this._buyerTaxRegistrationType, "BuyerTaxRegistrationType"); }
            set { this.Set(ref this._buyerTaxRegistrationType, value, "BuyerTaxRegistrationType"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[buyerEInvoiceAccountId]
        /// </summary>
        [Column("buyerEInvoiceAccountId", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual System.String BuyerEInvoiceAccountId
        {
            get { return this.Get(this._buyerEInvoiceAccountId, "BuyerEInvoiceAccountId"); }
            set { this.Set(ref this._buyerEInvoiceAccountId, value, "BuyerEInvoiceAccountId"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[isBuyerPhysicallyPresent]
        /// </summary>
        [Column("isBuyerPhysicallyPresent", TypeName="bit")]
        public virtual System.Boolean IsBuyerPhysicallyPresent
        {
            get { return this.Get(this._isBuyerPhysicallyPresent, "IsBuyerPhysicallyPresent"); }
            set { this.Set(ref this._isBuyerPhysicallyPresent, value, "IsBuyerPhysicallyPresent"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[isSellerPhysicallyPresent]
        /// </summary>
        [Column("isSellerPhysicallyPresent", TypeName="bit")]
        public virtual System.Boolean IsSellerPhysicallyPresent
        {
            get { return this.Get(this._isSellerPhysicallyPresent, "IsSellerPhysicallyPresent"); }
            set { this.Set(ref this._isSellerPhysicallyPresent, value, "IsSellerPhysicallyPresent"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationEs]
        /// </summary>
        [Column("citationEs", TypeName="nvarchar")]
        public virtual System.String CitationEs
        {
            get { return this.Get(this._citationEs, "CitationEs"); }
            set { this.Set(ref this._citationEs, value, "CitationEs"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationIt]
        /// </summary>
        [Column("citationIt", TypeName="nvarchar")]
        public virtual System.String CitationIt
        {
            get { return this.Get(this._citationIt, "CitationIt"); }
            set { this.Set(ref this._citationIt, value, "CitationIt"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationFr]
        /// </summary>
        [Column("citationFr", TypeName="nvarchar")]
        public virtual System.String CitationFr
        {
            get { return this.Get(this._citationFr, "CitationFr"); }
            set { this.Set(ref this._citationFr, value, "CitationFr"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationDe]
        /// </summary>
        [Column("citationDe", TypeName="nvarchar")]
        public virtual System.String CitationDe
        {
            get { return this.Get(this._citationDe, "CitationDe"); }
            set { this.Set(ref this._citationDe, value, "CitationDe"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[citationEn]
        /// </summary>
        [Column("citationEn", TypeName="nvarchar")]
        public virtual System.String CitationEn
        {
            get { return this.Get(this._citationEn, "CitationEn"); }
            set { this.Set(ref this._citationEn, value, "CitationEn"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[exportOutsideEu]
        /// </summary>
        [Column("exportOutsideEu", TypeName="bit")]
        public virtual System.Nullable<System.Boolean> ExportOutsideEu
        {
            get { return this.Get(this._exportOutsideEu, "ExportOutsideEu"); }
            set { this.Set(ref this._exportOutsideEu, value, "ExportOutsideEu"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[nInProgress]
        /// </summary>
        [Column("nInProgress", TypeName="bit")]
        public virtual System.Boolean InProgress
        {
            get { return this.Get(this._inProgress, "InProgress"); }
            set { this.Set(ref this._inProgress, value, "InProgress"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[nProcessed]
        /// </summary>
        [Column("nProcessed", TypeName="bit")]
        public virtual System.Boolean Processed
        {
            get { return this.Get(this._processed, "Processed"); }
            set { this.Set(ref this._processed, value, "Processed"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kRechnung]
        /// </summary>
        [Column("kRechnung", TypeName="int")]
        public virtual System.Int32 RechnungId
        {
            get { return this.Get(this._rechnungId, "RechnungId"); }
            set { this.Set(ref this._rechnungId, value, "RechnungId"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[kGutschrift]
        /// </summary>
        [Column("kGutschrift", TypeName="int")]
        public virtual System.Int32 GutschriftId
        {
            get { return this.Get(this._gutschriftId, "GutschriftId"); }
            set { this.Set(ref this._gutschriftId, value, "GutschriftId"); }
        }

        /// <summary>
        /// Full name: [Amazon].[tVcsSelfInvoice].[IsAmazonInvoiced]
        /// </summary>
        [Column("IsAmazonInvoiced", TypeName="bit")]
        public virtual System.Boolean IsAmazonInvoiced
        {
            get { return this.Get(this._isAmazonInvoiced, "IsAmazonInvoiced"); }
            set { this.Set(ref this._isAmazonInvoiced, value, "IsAmazonInvoiced"); }
        }
        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                VcsSelfInvoiceEntityBase cItem = item as VcsSelfInvoiceEntityBase;
                if (cItem != null)
                {
                	if(cItem != null)
                		this.CopyTo(cItem);
                }
            }
        }
        
        protected virtual void CopyTo(VcsSelfInvoiceEntityBase entity)
        {
            entity._vCSDataId = this._vCSDataId;
            entity._userId = this._userId;
            entity._orderID = this._orderID;
            entity._orderItemID = this._orderItemID;
            entity._sKU = this._sKU;
            entity._productName = this._productName;
            entity._aSIN = this._aSIN;
            entity._quantityPurchased = this._quantityPurchased;
            entity._shippingID = this._shippingID;
            entity._transactionID = this._transactionID;
            entity._transactionType = this._transactionType;
            entity._orderDate = this._orderDate;
            entity._shippingDate = this._shippingDate;
            entity._currency = this._currency;
            entity._itemVatInclAmount = this._itemVatInclAmount;
            entity._itemVatAmount = this._itemVatAmount;
            entity._itemVatExclAmount = this._itemVatExclAmount;
            entity._itemVatRate = this._itemVatRate;
            entity._itemPromoVatInclAmount = this._itemPromoVatInclAmount;
            entity._itemPromoVatAmount = this._itemPromoVatAmount;
            entity._itemPromoVatExclAmount = this._itemPromoVatExclAmount;
            entity._itemPromoVatRate = this._itemPromoVatRate;
            entity._shippingVatInclAmount = this._shippingVatInclAmount;
            entity._shippingVatAmount = this._shippingVatAmount;
            entity._shippingVatExclAmount = this._shippingVatExclAmount;
            entity._shippingVatRate = this._shippingVatRate;
            entity._shippingPromoVatInclAmount = this._shippingPromoVatInclAmount;
            entity._shippingPromoVatAmount = this._shippingPromoVatAmount;
            entity._shippingPromoVatExclAmount = this._shippingPromoVatExclAmount;
            entity._shippingPromoVatRate = this._shippingPromoVatRate;
            entity._giftWrapVatInclAmount = this._giftWrapVatInclAmount;
            entity._giftWrapVatAmount = this._giftWrapVatAmount;
            entity._giftWrapVatExclAmount = this._giftWrapVatExclAmount;
            entity._giftWrapVatRate = this._giftWrapVatRate;
            entity._giftPromoVatInclAmount = this._giftPromoVatInclAmount;
            entity._giftPromoVatExclAmount = this._giftPromoVatExclAmount;
            entity._giftPromoVatAmount = this._giftPromoVatAmount;
            entity._giftPromoVatRate = this._giftPromoVatRate;
            entity._itemPromotionID = this._itemPromotionID;
            entity._shipPromotionID = this._shipPromotionID;
            entity._giftPromotionID = this._giftPromotionID;
            entity._buyerVatNumber = this._buyerVatNumber;
            entity._sellerVatNumber = this._sellerVatNumber;
            entity._isBusinessOrder = this._isBusinessOrder;
            entity._priceDesignation = this._priceDesignation;
            entity._marketplaceID = this._marketplaceID;
            entity._purchaseOrderNumber = this._purchaseOrderNumber;
            entity._recipientName = this._recipientName;
            entity._buyerName = this._buyerName;
            entity._buyerCompanyName = this._buyerCompanyName;
            entity._shipServiceLevel = this._shipServiceLevel;
            entity._shipAddress1 = this._shipAddress1;
            entity._shipAddress2 = this._shipAddress2;
            entity._shipAddress3 = this._shipAddress3;
            entity._shipCity = this._shipCity;
            entity._shipState = this._shipState;
            entity._shipPostalCode = this._shipPostalCode;
            entity._shipCountry = this._shipCountry;
            entity._shipPhoneNumber = this._shipPhoneNumber;
            entity._billingName = this._billingName;
            entity._billAddress1 = this._billAddress1;
            entity._billAddress2 = this._billAddress2;
            entity._billAddress3 = this._billAddress3;
            entity._billCity = this._billCity;
            entity._billState = this._billState;
            entity._billPostalCode = this._billPostalCode;
            entity._billCountry = this._billCountry;
            entity._billingPhoneNumber = this._billingPhoneNumber;
            entity._shipFromCity = this._shipFromCity;
            entity._shipFromState = this._shipFromState;
            entity._shipFromCountry = this._shipFromCountry;
            entity._shipFromPostalCode = this._shipFromPostalCode;
            entity._fulfilledBy = this._fulfilledBy;
            entity._invoiceNumber = this._invoiceNumber;
            entity._invoiceStatus = this._invoiceStatus;
            entity._invoiceStatusDescription = this._invoiceStatusDescription;
            entity._legacyCustomerOrderItemId = this._legacyCustomerOrderItemId;
            entity._recommendedInvoiceFormat = this._recommendedInvoiceFormat;
            entity._bestellPosId = this._bestellPosId;
            entity._creationDate = this._creationDate;
            entity._gutschriftPosId = this._gutschriftPosId;
            entity._uploadVersuche = this._uploadVersuche;
            entity._wawiRechnungsnummer = this._wawiRechnungsnummer;
            entity._wawiRechnungskorrekturnummer = this._wawiRechnungskorrekturnummer;
            entity._updatedDate = this._updatedDate;
            entity._isInvoiceCorrected = this._isInvoiceCorrected;
            entity._originalVATInvoiceNumber = this._originalVATInvoiceNumber;
            entity._invoiceCorrectionDetails = this._invoiceCorrectionDetails;
            entity._buyerTaxRegistrationType = this._buyerTaxRegistrationType;
            entity._buyerEInvoiceAccountId = this._buyerEInvoiceAccountId;
            entity._isBuyerPhysicallyPresent = this._isBuyerPhysicallyPresent;
            entity._isSellerPhysicallyPresent = this._isSellerPhysicallyPresent;
            entity._citationEs = this._citationEs;
            entity._citationIt = this._citationIt;
            entity._citationFr = this._citationFr;
            entity._citationDe = this._citationDe;
            entity._citationEn = this._citationEn;
            entity._exportOutsideEu = this._exportOutsideEu;
            entity._inProgress = this._inProgress;
            entity._processed = this._processed;
            entity._rechnungId = this._rechnungId;
            entity._gutschriftId = this._gutschriftId;
            entity._isAmazonInvoiced = this._isAmazonInvoiced;
        }

        public VcsSelfInvoiceEntityBase()
        {
        }

        public static class Constraints
        {
            public readonly static PrimaryKeyConstraint PK_Amazon_tVcsSelfInvoice = new PrimaryKeyConstraint("PK_Amazon_tVcsSelfInvoice", new string[] { "kVCSData" });
        }
    }
}
