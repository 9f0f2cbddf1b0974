using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
namespace CYLATRO.Database.Entities.Amazon
{

  [Table("lvVcsLiteBuchungsPositionenHistory", Schema = "Amazon")][GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode]
  public class LvVcsLiteBuchungsPositionenHistoryEntityBase : CYLATRO.Database.Entities.EntityBase
  {
    #region Backing fields

    protected int _vcsLiteId;
    protected int _userId;
    protected string _orderID;
    protected string _orderItemID;
    protected string _sKU;
    protected string _productName;
    protected string _aSIN;
    protected decimal? _quantityPurchased;
    protected string _shippingID;
    protected string _transactionID;
    protected string _transactionType;
    protected DateTime? _orderDate;
    protected DateTime? _shippingDate;
    protected string _currency;
    protected decimal _itemVatInclAmount;
    protected decimal _itemVatAmount;
    protected decimal _itemVatExclAmount;
    protected decimal _itemVatRate;
    protected decimal _itemPromoVatInclAmount;
    protected decimal _itemPromoVatAmount;
    protected decimal _itemPromoVatExclAmount;
    protected decimal _itemPromoVatRate;
    protected decimal _shippingVatInclAmount;
    protected decimal _shippingVatAmount;
    protected decimal _shippingVatExclAmount;
    protected decimal _shippingVatRate;
    protected decimal _shippingPromoVatInclAmount;
    protected decimal _shippingPromoVatAmount;
    protected decimal _shippingPromoVatExclAmount;
    protected decimal _shippingPromoVatRate;
    protected decimal _giftWrapVatInclAmount;
    protected decimal _giftWrapVatAmount;
    protected decimal _giftWrapVatExclAmount;
    protected decimal _giftWrapVatRate;
    protected decimal _giftPromoVatInclAmount;
    protected decimal _giftPromoVatExclAmount;
    protected decimal _giftPromoVatAmount;
    protected decimal _giftPromoVatRate;
    protected string _itemPromotionID;
    protected string _shipPromotionID;
    protected string _giftPromotionID;
    protected string _buyerVatNumber;
    protected string _sellerVatNumber;
    protected string _isBusinessOrder;
    protected string _priceDesignation;
    protected string _marketplaceID;
    protected string _purchaseOrderNumber;
    protected string _recipientName;
    protected string _buyerName;
    protected string _buyerCompanyName;
    protected string _shipServiceLevel;
    protected string _shipAddress1;
    protected string _shipAddress2;
    protected string _shipAddress3;
    protected string _shipCity;
    protected string _shipState;
    protected string _shipPostalCode;
    protected string _shipCountry;
    protected string _shipPhoneNumber;
    protected string _billingName;
    protected string _billAddress1;
    protected string _billAddress2;
    protected string _billAddress3;
    protected string _billCity;
    protected string _billState;
    protected string _billPostalCode;
    protected string _billCountry;
    protected string _billingPhoneNumber;
    protected string _shipFromCity;
    protected string _shipFromState;
    protected string _shipFromCountry;
    protected string _shipFromPostalCode;
    protected string _fulfilledBy;
    protected string _invoiceNumber;
    protected string _invoiceStatus;
    protected string _invoiceStatusDescription;
    protected string _legacyCustomerOrderItemId;
    protected string _recommendedInvoiceFormat;
    protected bool _isInvoiceCorrected;
    protected string _originalVatInvoiceNumber;
    protected string _invoiceCorrectionDetails;
    protected string _buyerTaxRegistrationType;
    protected string _buyerEInvoiceAccountId;
    protected bool _isBuyerPhysicallyPresent;
    protected bool _isSellerPhysicallyPresent;
    protected string _citationEs;
    protected string _citationIt;
    protected string _citationFr;
    protected string _citationDe;
    protected string _citationEn;
    protected bool? _exportOutsideEu;
    protected bool _isAmazonInvoiced;
    protected DateTime _erstelltUtc;
    protected DateTime _aktualisiertUtc;
    protected DateTime? _statusAktualisiertUtc;
    protected DateTime? _verarbeitetUtc;
    #endregion

    #region Properties

    [Column("kVcsLite", TypeName = "int")]
    public virtual int VcsLiteId
    {
      get => Get(ref _vcsLiteId);
      set => Set(ref _vcsLiteId, value);
    }

    [Column("kUser", TypeName = "int")]
    public virtual int UserId
    {
      get => Get(ref _userId);
      set => Set(ref _userId, value);
    }

    [Column("OrderID", TypeName = "nvarchar")][MaxLength(50)]
    public virtual string OrderID
    {
      get => Get(ref _orderID);
      set => Set(ref _orderID, value);
    }

    [Column("OrderItemID", TypeName = "nvarchar")][MaxLength(50)]
    public virtual string OrderItemID
    {
      get => Get(ref _orderItemID);
      set => Set(ref _orderItemID, value);
    }

    [Column("SKU", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string SKU
    {
      get => Get(ref _sKU);
      set => Set(ref _sKU, value);
    }

    [Column("ProductName", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string ProductName
    {
      get => Get(ref _productName);
      set => Set(ref _productName, value);
    }

    [Column("ASIN", TypeName = "nvarchar")][MaxLength(10)]
    public virtual string ASIN
    {
      get => Get(ref _aSIN);
      set => Set(ref _aSIN, value);
    }

    [Column("QuantityPurchased", TypeName = "decimal")]
    public virtual decimal? QuantityPurchased
    {
      get => Get(ref _quantityPurchased);
      set => Set(ref _quantityPurchased, value);
    }

    [Column("ShippingID", TypeName = "nvarchar")][MaxLength(50)]
    public virtual string ShippingID
    {
      get => Get(ref _shippingID);
      set => Set(ref _shippingID, value);
    }

    [Column("TransactionID", TypeName = "nvarchar")][MaxLength(50)]
    public virtual string TransactionID
    {
      get => Get(ref _transactionID);
      set => Set(ref _transactionID, value);
    }

    [Column("TransactionType", TypeName = "nvarchar")][MaxLength(10)]
    public virtual string TransactionType
    {
      get => Get(ref _transactionType);
      set => Set(ref _transactionType, value);
    }

    [Column("OrderDate", TypeName = "datetime2")]
    public virtual DateTime? OrderDate
    {
      get => Get(ref _orderDate);
      set => Set(ref _orderDate, value);
    }

    [Column("ShippingDate", TypeName = "datetime2")]
    public virtual DateTime? ShippingDate
    {
      get => Get(ref _shippingDate);
      set => Set(ref _shippingDate, value);
    }

    [Column("Currency", TypeName = "nvarchar")][MaxLength(10)]
    public virtual string Currency
    {
      get => Get(ref _currency);
      set => Set(ref _currency, value);
    }

    [Column("ItemVatInclAmount", TypeName = "decimal")]
    public virtual decimal ItemVatInclAmount
    {
      get => Get(ref _itemVatInclAmount);
      set => Set(ref _itemVatInclAmount, value);
    }

    [Column("ItemVatAmount", TypeName = "decimal")]
    public virtual decimal ItemVatAmount
    {
      get => Get(ref _itemVatAmount);
      set => Set(ref _itemVatAmount, value);
    }

    [Column("ItemVatExclAmount", TypeName = "decimal")]
    public virtual decimal ItemVatExclAmount
    {
      get => Get(ref _itemVatExclAmount);
      set => Set(ref _itemVatExclAmount, value);
    }

    [Column("ItemVatRate", TypeName = "decimal")]
    public virtual decimal ItemVatRate
    {
      get => Get(ref _itemVatRate);
      set => Set(ref _itemVatRate, value);
    }

    [Column("ItemPromoVatInclAmount", TypeName = "decimal")]
    public virtual decimal ItemPromoVatInclAmount
    {
      get => Get(ref _itemPromoVatInclAmount);
      set => Set(ref _itemPromoVatInclAmount, value);
    }

    [Column("ItemPromoVatAmount", TypeName = "decimal")]
    public virtual decimal ItemPromoVatAmount
    {
      get => Get(ref _itemPromoVatAmount);
      set => Set(ref _itemPromoVatAmount, value);
    }

    [Column("ItemPromoVatExclAmount", TypeName = "decimal")]
    public virtual decimal ItemPromoVatExclAmount
    {
      get => Get(ref _itemPromoVatExclAmount);
      set => Set(ref _itemPromoVatExclAmount, value);
    }

    [Column("ItemPromoVatRate", TypeName = "decimal")]
    public virtual decimal ItemPromoVatRate
    {
      get => Get(ref _itemPromoVatRate);
      set => Set(ref _itemPromoVatRate, value);
    }

    [Column("ShippingVatInclAmount", TypeName = "decimal")]
    public virtual decimal ShippingVatInclAmount
    {
      get => Get(ref _shippingVatInclAmount);
      set => Set(ref _shippingVatInclAmount, value);
    }

    [Column("ShippingVatAmount", TypeName = "decimal")]
    public virtual decimal ShippingVatAmount
    {
      get => Get(ref _shippingVatAmount);
      set => Set(ref _shippingVatAmount, value);
    }

    [Column("ShippingVatExclAmount", TypeName = "decimal")]
    public virtual decimal ShippingVatExclAmount
    {
      get => Get(ref _shippingVatExclAmount);
      set => Set(ref _shippingVatExclAmount, value);
    }

    [Column("ShippingVatRate", TypeName = "decimal")]
    public virtual decimal ShippingVatRate
    {
      get => Get(ref _shippingVatRate);
      set => Set(ref _shippingVatRate, value);
    }

    [Column("ShippingPromoVatInclAmount", TypeName = "decimal")]
    public virtual decimal ShippingPromoVatInclAmount
    {
      get => Get(ref _shippingPromoVatInclAmount);
      set => Set(ref _shippingPromoVatInclAmount, value);
    }

    [Column("ShippingPromoVatAmount", TypeName = "decimal")]
    public virtual decimal ShippingPromoVatAmount
    {
      get => Get(ref _shippingPromoVatAmount);
      set => Set(ref _shippingPromoVatAmount, value);
    }

    [Column("ShippingPromoVatExclAmount", TypeName = "decimal")]
    public virtual decimal ShippingPromoVatExclAmount
    {
      get => Get(ref _shippingPromoVatExclAmount);
      set => Set(ref _shippingPromoVatExclAmount, value);
    }

    [Column("ShippingPromoVatRate", TypeName = "decimal")]
    public virtual decimal ShippingPromoVatRate
    {
      get => Get(ref _shippingPromoVatRate);
      set => Set(ref _shippingPromoVatRate, value);
    }

    [Column("GiftWrapVatInclAmount", TypeName = "decimal")]
    public virtual decimal GiftWrapVatInclAmount
    {
      get => Get(ref _giftWrapVatInclAmount);
      set => Set(ref _giftWrapVatInclAmount, value);
    }

    [Column("GiftWrapVatAmount", TypeName = "decimal")]
    public virtual decimal GiftWrapVatAmount
    {
      get => Get(ref _giftWrapVatAmount);
      set => Set(ref _giftWrapVatAmount, value);
    }

    [Column("GiftWrapVatExclAmount", TypeName = "decimal")]
    public virtual decimal GiftWrapVatExclAmount
    {
      get => Get(ref _giftWrapVatExclAmount);
      set => Set(ref _giftWrapVatExclAmount, value);
    }

    [Column("GiftWrapVatRate", TypeName = "decimal")]
    public virtual decimal GiftWrapVatRate
    {
      get => Get(ref _giftWrapVatRate);
      set => Set(ref _giftWrapVatRate, value);
    }

    [Column("GiftPromoVatInclAmount", TypeName = "decimal")]
    public virtual decimal GiftPromoVatInclAmount
    {
      get => Get(ref _giftPromoVatInclAmount);
      set => Set(ref _giftPromoVatInclAmount, value);
    }

    [Column("GiftPromoVatExclAmount", TypeName = "decimal")]
    public virtual decimal GiftPromoVatExclAmount
    {
      get => Get(ref _giftPromoVatExclAmount);
      set => Set(ref _giftPromoVatExclAmount, value);
    }

    [Column("GiftPromoVatAmount", TypeName = "decimal")]
    public virtual decimal GiftPromoVatAmount
    {
      get => Get(ref _giftPromoVatAmount);
      set => Set(ref _giftPromoVatAmount, value);
    }

    [Column("GiftPromoVatRate", TypeName = "decimal")]
    public virtual decimal GiftPromoVatRate
    {
      get => Get(ref _giftPromoVatRate);
      set => Set(ref _giftPromoVatRate, value);
    }

    [Column("ItemPromotionID", TypeName = "nvarchar")][MaxLength(50)]
    public virtual string ItemPromotionID
    {
      get => Get(ref _itemPromotionID);
      set => Set(ref _itemPromotionID, value);
    }

    [Column("ShipPromotionID", TypeName = "nvarchar")][MaxLength(50)]
    public virtual string ShipPromotionID
    {
      get => Get(ref _shipPromotionID);
      set => Set(ref _shipPromotionID, value);
    }

    [Column("GiftPromotionID", TypeName = "nvarchar")][MaxLength(50)]
    public virtual string GiftPromotionID
    {
      get => Get(ref _giftPromotionID);
      set => Set(ref _giftPromotionID, value);
    }

    [Column("BuyerVatNumber", TypeName = "nvarchar")][MaxLength(30)]
    public virtual string BuyerVatNumber
    {
      get => Get(ref _buyerVatNumber);
      set => Set(ref _buyerVatNumber, value);
    }

    [Column("SellerVatNumber", TypeName = "nvarchar")][MaxLength(30)]
    public virtual string SellerVatNumber
    {
      get => Get(ref _sellerVatNumber);
      set => Set(ref _sellerVatNumber, value);
    }

    [Column("IsBusinessOrder", TypeName = "nvarchar")][MaxLength(5)]
    public virtual string IsBusinessOrder
    {
      get => Get(ref _isBusinessOrder);
      set => Set(ref _isBusinessOrder, value);
    }

    [Column("PriceDesignation", TypeName = "nvarchar")][MaxLength(5)]
    public virtual string PriceDesignation
    {
      get => Get(ref _priceDesignation);
      set => Set(ref _priceDesignation, value);
    }

    [Column("MarketplaceID", TypeName = "nvarchar")][MaxLength(20)]
    public virtual string MarketplaceID
    {
      get => Get(ref _marketplaceID);
      set => Set(ref _marketplaceID, value);
    }

    [Column("PurchaseOrderNumber", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string PurchaseOrderNumber
    {
      get => Get(ref _purchaseOrderNumber);
      set => Set(ref _purchaseOrderNumber, value);
    }

    [Column("RecipientName", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string RecipientName
    {
      get => Get(ref _recipientName);
      set => Set(ref _recipientName, value);
    }

    [Column("BuyerName", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string BuyerName
    {
      get => Get(ref _buyerName);
      set => Set(ref _buyerName, value);
    }

    [Column("BuyerCompanyName", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string BuyerCompanyName
    {
      get => Get(ref _buyerCompanyName);
      set => Set(ref _buyerCompanyName, value);
    }

    [Column("ShipServiceLevel", TypeName = "nvarchar")][MaxLength(30)]
    public virtual string ShipServiceLevel
    {
      get => Get(ref _shipServiceLevel);
      set => Set(ref _shipServiceLevel, value);
    }

    [Column("ShipAddress1", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string ShipAddress1
    {
      get => Get(ref _shipAddress1);
      set => Set(ref _shipAddress1, value);
    }

    [Column("ShipAddress2", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string ShipAddress2
    {
      get => Get(ref _shipAddress2);
      set => Set(ref _shipAddress2, value);
    }

    [Column("ShipAddress3", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string ShipAddress3
    {
      get => Get(ref _shipAddress3);
      set => Set(ref _shipAddress3, value);
    }

    [Column("ShipCity", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string ShipCity
    {
      get => Get(ref _shipCity);
      set => Set(ref _shipCity, value);
    }

    [Column("ShipState", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string ShipState
    {
      get => Get(ref _shipState);
      set => Set(ref _shipState, value);
    }

    [Column("ShipPostalCode", TypeName = "nvarchar")][MaxLength(20)]
    public virtual string ShipPostalCode
    {
      get => Get(ref _shipPostalCode);
      set => Set(ref _shipPostalCode, value);
    }

    [Column("ShipCountry", TypeName = "nvarchar")][MaxLength(5)]
    public virtual string ShipCountry
    {
      get => Get(ref _shipCountry);
      set => Set(ref _shipCountry, value);
    }

    [Column("ShipPhoneNumber", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string ShipPhoneNumber
    {
      get => Get(ref _shipPhoneNumber);
      set => Set(ref _shipPhoneNumber, value);
    }

    [Column("BillingName", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string BillingName
    {
      get => Get(ref _billingName);
      set => Set(ref _billingName, value);
    }

    [Column("BillAddress1", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string BillAddress1
    {
      get => Get(ref _billAddress1);
      set => Set(ref _billAddress1, value);
    }

    [Column("BillAddress2", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string BillAddress2
    {
      get => Get(ref _billAddress2);
      set => Set(ref _billAddress2, value);
    }

    [Column("BillAddress3", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string BillAddress3
    {
      get => Get(ref _billAddress3);
      set => Set(ref _billAddress3, value);
    }

    [Column("BillCity", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string BillCity
    {
      get => Get(ref _billCity);
      set => Set(ref _billCity, value);
    }

    [Column("BillState", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string BillState
    {
      get => Get(ref _billState);
      set => Set(ref _billState, value);
    }

    [Column("BillPostalCode", TypeName = "nvarchar")][MaxLength(20)]
    public virtual string BillPostalCode
    {
      get => Get(ref _billPostalCode);
      set => Set(ref _billPostalCode, value);
    }

    [Column("BillCountry", TypeName = "nvarchar")][MaxLength(5)]
    public virtual string BillCountry
    {
      get => Get(ref _billCountry);
      set => Set(ref _billCountry, value);
    }

    [Column("BillingPhoneNumber", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string BillingPhoneNumber
    {
      get => Get(ref _billingPhoneNumber);
      set => Set(ref _billingPhoneNumber, value);
    }

    [Column("ShipFromCity", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string ShipFromCity
    {
      get => Get(ref _shipFromCity);
      set => Set(ref _shipFromCity, value);
    }

    [Column("ShipFromState", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string ShipFromState
    {
      get => Get(ref _shipFromState);
      set => Set(ref _shipFromState, value);
    }

    [Column("ShipFromCountry", TypeName = "nvarchar")][MaxLength(5)]
    public virtual string ShipFromCountry
    {
      get => Get(ref _shipFromCountry);
      set => Set(ref _shipFromCountry, value);
    }

    [Column("ShipFromPostalCode", TypeName = "nvarchar")][MaxLength(20)]
    public virtual string ShipFromPostalCode
    {
      get => Get(ref _shipFromPostalCode);
      set => Set(ref _shipFromPostalCode, value);
    }

    [Column("FulfilledBy", TypeName = "nvarchar")][MaxLength(30)]
    public virtual string FulfilledBy
    {
      get => Get(ref _fulfilledBy);
      set => Set(ref _fulfilledBy, value);
    }

    [Column("InvoiceNumber", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string InvoiceNumber
    {
      get => Get(ref _invoiceNumber);
      set => Set(ref _invoiceNumber, value);
    }

    [Column("InvoiceStatus", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string InvoiceStatus
    {
      get => Get(ref _invoiceStatus);
      set => Set(ref _invoiceStatus, value);
    }

    [Column("InvoiceStatusDescription", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string InvoiceStatusDescription
    {
      get => Get(ref _invoiceStatusDescription);
      set => Set(ref _invoiceStatusDescription, value);
    }

    [Column("LegacyCustomerOrderItemId", TypeName = "nvarchar")][MaxLength(255)]
    public virtual string LegacyCustomerOrderItemId
    {
      get => Get(ref _legacyCustomerOrderItemId);
      set => Set(ref _legacyCustomerOrderItemId, value);
    }

    [Column("RecommendedInvoiceFormat", TypeName = "nvarchar")][MaxLength(50)]
    public virtual string RecommendedInvoiceFormat
    {
      get => Get(ref _recommendedInvoiceFormat);
      set => Set(ref _recommendedInvoiceFormat, value);
    }

    [Column("IsInvoiceCorrected", TypeName = "bit")]
    public virtual bool IsInvoiceCorrected
    {
      get => Get(ref _isInvoiceCorrected);
      set => Set(ref _isInvoiceCorrected, value);
    }

    [Column("OriginalVatInvoiceNumber", TypeName = "nvarchar")][MaxLength(100)]
    public virtual string OriginalVatInvoiceNumber
    {
      get => Get(ref _originalVatInvoiceNumber);
      set => Set(ref _originalVatInvoiceNumber, value);
    }

    [Column("InvoiceCorrectionDetails", TypeName = "nvarchar")]
    public virtual string InvoiceCorrectionDetails
    {
      get => Get(ref _invoiceCorrectionDetails);
      set => Set(ref _invoiceCorrectionDetails, value);
    }

    [Column("BuyerTaxRegistrationType", TypeName = "nvarchar")][MaxLength(30)]
    public virtual string BuyerTaxRegistrationType
    {
      get => Get(ref _buyerTaxRegistrationType);
      set => Set(ref _buyerTaxRegistrationType, value);
    }

    [Column("BuyerEInvoiceAccountId", TypeName = "nvarchar")][MaxLength(30)]
    public virtual string BuyerEInvoiceAccountId
    {
      get => Get(ref _buyerEInvoiceAccountId);
      set => Set(ref _buyerEInvoiceAccountId, value);
    }

    [Column("IsBuyerPhysicallyPresent", TypeName = "bit")]
    public virtual bool IsBuyerPhysicallyPresent
    {
      get => Get(ref _isBuyerPhysicallyPresent);
      set => Set(ref _isBuyerPhysicallyPresent, value);
    }

    [Column("IsSellerPhysicallyPresent", TypeName = "bit")]
    public virtual bool IsSellerPhysicallyPresent
    {
      get => Get(ref _isSellerPhysicallyPresent);
      set => Set(ref _isSellerPhysicallyPresent, value);
    }

    [Column("CitationEs", TypeName = "nvarchar")]
    public virtual string CitationEs
    {
      get => Get(ref _citationEs);
      set => Set(ref _citationEs, value);
    }

    [Column("CitationIt", TypeName = "nvarchar")]
    public virtual string CitationIt
    {
      get => Get(ref _citationIt);
      set => Set(ref _citationIt, value);
    }

    [Column("CitationFr", TypeName = "nvarchar")]
    public virtual string CitationFr
    {
      get => Get(ref _citationFr);
      set => Set(ref _citationFr, value);
    }

    [Column("CitationDe", TypeName = "nvarchar")]
    public virtual string CitationDe
    {
      get => Get(ref _citationDe);
      set => Set(ref _citationDe, value);
    }

    [Column("CitationEn", TypeName = "nvarchar")]
    public virtual string CitationEn
    {
      get => Get(ref _citationEn);
      set => Set(ref _citationEn, value);
    }

    [Column("ExportOutsideEu", TypeName = "bit")]
    public virtual bool? ExportOutsideEu
    {
      get => Get(ref _exportOutsideEu);
      set => Set(ref _exportOutsideEu, value);
    }

    [Column("IsAmazonInvoiced", TypeName = "bit")]
    public virtual bool IsAmazonInvoiced
    {
      get => Get(ref _isAmazonInvoiced);
      set => Set(ref _isAmazonInvoiced, value);
    }

    [Column("dErstelltUtc", TypeName = "datetime2")]
    public virtual DateTime ErstelltUtc
    {
      get => Get(ref _erstelltUtc);
      set => Set(ref _erstelltUtc, value);
    }

    [Column("dAktualisiertUtc", TypeName = "datetime2")]
    public virtual DateTime AktualisiertUtc
    {
      get => Get(ref _aktualisiertUtc);
      set => Set(ref _aktualisiertUtc, value);
    }

    [Column("dStatusAktualisiertUtc", TypeName = "datetime2")]
    public virtual DateTime? StatusAktualisiertUtc
    {
      get => Get(ref _statusAktualisiertUtc);
      set => Set(ref _statusAktualisiertUtc, value);
    }

    [Column("dVerarbeitetUtc", TypeName = "datetime2")]
    public virtual DateTime? VerarbeitetUtc
    {
      get => Get(ref _verarbeitetUtc);
      set => Set(ref _verarbeitetUtc, value);
    }
    #endregion

    #region Copy Functions

    /// <summary>
    /// Copies current entity values to another entity.
    /// </summary>
    protected override void CopyTo(EntityBase item)
    {
      if(item is null) return;

      if(item is LvVcsLiteBuchungsPositionenHistoryEntityBase entityBase)
        CopyTo(entityBase);
    }

    /// <summary>
    /// Copies current entity values to another entity.
    /// </summary>
    protected virtual void CopyTo(LvVcsLiteBuchungsPositionenHistoryEntityBase entity)
    {
      entity._vcsLiteId = _vcsLiteId;
      entity._userId = _userId;
      entity._orderID = _orderID;
      entity._orderItemID = _orderItemID;
      entity._sKU = _sKU;
      entity._productName = _productName;
      entity._aSIN = _aSIN;
      entity._quantityPurchased = _quantityPurchased;
      entity._shippingID = _shippingID;
      entity._transactionID = _transactionID;
      entity._transactionType = _transactionType;
      entity._orderDate = _orderDate;
      entity._shippingDate = _shippingDate;
      entity._currency = _currency;
      entity._itemVatInclAmount = _itemVatInclAmount;
      entity._itemVatAmount = _itemVatAmount;
      entity._itemVatExclAmount = _itemVatExclAmount;
      entity._itemVatRate = _itemVatRate;
      entity._itemPromoVatInclAmount = _itemPromoVatInclAmount;
      entity._itemPromoVatAmount = _itemPromoVatAmount;
      entity._itemPromoVatExclAmount = _itemPromoVatExclAmount;
      entity._itemPromoVatRate = _itemPromoVatRate;
      entity._shippingVatInclAmount = _shippingVatInclAmount;
      entity._shippingVatAmount = _shippingVatAmount;
      entity._shippingVatExclAmount = _shippingVatExclAmount;
      entity._shippingVatRate = _shippingVatRate;
      entity._shippingPromoVatInclAmount = _shippingPromoVatInclAmount;
      entity._shippingPromoVatAmount = _shippingPromoVatAmount;
      entity._shippingPromoVatExclAmount = _shippingPromoVatExclAmount;
      entity._shippingPromoVatRate = _shippingPromoVatRate;
      entity._giftWrapVatInclAmount = _giftWrapVatInclAmount;
      entity._giftWrapVatAmount = _giftWrapVatAmount;
      entity._giftWrapVatExclAmount = _giftWrapVatExclAmount;
      entity._giftWrapVatRate = _giftWrapVatRate;
      entity._giftPromoVatInclAmount = _giftPromoVatInclAmount;
      entity._giftPromoVatExclAmount = _giftPromoVatExclAmount;
      entity._giftPromoVatAmount = _giftPromoVatAmount;
      entity._giftPromoVatRate = _giftPromoVatRate;
      entity._itemPromotionID = _itemPromotionID;
      entity._shipPromotionID = _shipPromotionID;
      entity._giftPromotionID = _giftPromotionID;
      entity._buyerVatNumber = _buyerVatNumber;
      entity._sellerVatNumber = _sellerVatNumber;
      entity._isBusinessOrder = _isBusinessOrder;
      entity._priceDesignation = _priceDesignation;
      entity._marketplaceID = _marketplaceID;
      entity._purchaseOrderNumber = _purchaseOrderNumber;
      entity._recipientName = _recipientName;
      entity._buyerName = _buyerName;
      entity._buyerCompanyName = _buyerCompanyName;
      entity._shipServiceLevel = _shipServiceLevel;
      entity._shipAddress1 = _shipAddress1;
      entity._shipAddress2 = _shipAddress2;
      entity._shipAddress3 = _shipAddress3;
      entity._shipCity = _shipCity;
      entity._shipState = _shipState;
      entity._shipPostalCode = _shipPostalCode;
      entity._shipCountry = _shipCountry;
      entity._shipPhoneNumber = _shipPhoneNumber;
      entity._billingName = _billingName;
      entity._billAddress1 = _billAddress1;
      entity._billAddress2 = _billAddress2;
      entity._billAddress3 = _billAddress3;
      entity._billCity = _billCity;
      entity._billState = _billState;
      entity._billPostalCode = _billPostalCode;
      entity._billCountry = _billCountry;
      entity._billingPhoneNumber = _billingPhoneNumber;
      entity._shipFromCity = _shipFromCity;
      entity._shipFromState = _shipFromState;
      entity._shipFromCountry = _shipFromCountry;
      entity._shipFromPostalCode = _shipFromPostalCode;
      entity._fulfilledBy = _fulfilledBy;
      entity._invoiceNumber = _invoiceNumber;
      entity._invoiceStatus = _invoiceStatus;
      entity._invoiceStatusDescription = _invoiceStatusDescription;
      entity._legacyCustomerOrderItemId = _legacyCustomerOrderItemId;
      entity._recommendedInvoiceFormat = _recommendedInvoiceFormat;
      entity._isInvoiceCorrected = _isInvoiceCorrected;
      entity._originalVatInvoiceNumber = _originalVatInvoiceNumber;
      entity._invoiceCorrectionDetails = _invoiceCorrectionDetails;
      entity._buyerTaxRegistrationType = _buyerTaxRegistrationType;
      entity._buyerEInvoiceAccountId = _buyerEInvoiceAccountId;
      entity._isBuyerPhysicallyPresent = _isBuyerPhysicallyPresent;
      entity._isSellerPhysicallyPresent = _isSellerPhysicallyPresent;
      entity._citationEs = _citationEs;
      entity._citationIt = _citationIt;
      entity._citationFr = _citationFr;
      entity._citationDe = _citationDe;
      entity._citationEn = _citationEn;
      entity._exportOutsideEu = _exportOutsideEu;
      entity._isAmazonInvoiced = _isAmazonInvoiced;
      entity._erstelltUtc = _erstelltUtc;
      entity._aktualisiertUtc = _aktualisiertUtc;
      entity._statusAktualisiertUtc = _statusAktualisiertUtc;
      entity._verarbeitetUtc = _verarbeitetUtc;
    }
    #endregion
  }
}
