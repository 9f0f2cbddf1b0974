namespace CYLATRO.Database.Entities.Amazon
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;

    [Table("tVcs", Schema = "Amazon")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public class VcsEntityBase : EntityBase
    {
        protected long _messageIdId;

        protected int _userId;

        protected string _marketplaceID;

        protected string _merchantID;

        protected Nullable<System.DateTime> _orderDate;

        protected string _transactionType;

        protected string _orderID;

        protected Nullable<System.DateTime> _shipmentDate;

        protected string _shipmentID;

        protected string _transactionID;

        protected string _aSIN;

        protected string _sKU;

        protected Nullable<int> _quantity;

        protected Nullable<System.DateTime> _taxCalculationDate;

        protected Nullable<decimal> _taxRate;

        protected string _productTaxCode;

        protected string _currency;

        protected string _taxType;

        protected string _taxCalculationReasonCode;

        protected string _taxAddressRole;

        protected string _jurisdictionLevel;

        protected string _jurisdictionName;

        protected Nullable<decimal> _oURPRICETaxInclusiveSellingPrice;

        protected Nullable<decimal> _oURPRICETaxAmount;

        protected Nullable<decimal> _oURPRICETaxExclusiveSellingPrice;

        protected Nullable<decimal> _oURPRICETaxInclusivePromoAmount;

        protected Nullable<decimal> _oURPRICETaxAmountPromo;

        protected Nullable<decimal> _oURPRICETaxExclusivePromoAmount;

        protected Nullable<decimal> _sHIPPINGTaxInclusiveSellingPrice;

        protected Nullable<decimal> _sHIPPINGTaxAmount;

        protected Nullable<decimal> _sHIPPINGTaxExclusiveSellingPrice;

        protected Nullable<decimal> _sHIPPINGTaxInclusivePromoAmount;

        protected Nullable<decimal> _sHIPPINGTaxAmountPromo;

        protected Nullable<decimal> _sHIPPINGTaxExclusivePromoAmount;

        protected Nullable<decimal> _gIFTWRAPTaxInclusiveSellingPrice;

        protected Nullable<decimal> _gIFTWRAPTaxAmount;

        protected Nullable<decimal> _gIFTWRAPTaxExclusiveSellingPrice;

        protected Nullable<decimal> _gIFTWRAPTaxInclusivePromoAmount;

        protected Nullable<decimal> _gIFTWRAPTaxAmountPromo;

        protected Nullable<decimal> _gIFTWRAPTaxExclusivePromoAmount;

        protected string _sellerTaxRegistration;

        protected string _sellerTaxRegistrationJurisdiction;

        protected string _buyerTaxRegistration;

        protected string _buyerTaxRegistrationJurisdiction;

        protected string _invoiceLevelCurrencyCode;

        protected Nullable<decimal> _invoiceLevelExchangeRate;

        protected Nullable<System.DateTime> _invoiceLevelExchangeRateDate;

        protected Nullable<decimal> _convertedTaxAmount;

        protected string _vATInvoiceNumber;

        protected string _invoiceUrl;

        protected string _exportOutsideEU;

        protected string _shipFromCity;

        protected string _shipFromState;

        protected string _shipFromCountry;

        protected string _shipFromPostalCode;

        protected string _shipFromTaxLocationCode;

        protected string _shipToCity;

        protected string _shipToState;

        protected string _shipToCountry;

        protected string _shipToPostalCode;

        protected string _shipToLocationCode;

        protected string _returnFcCountry;

        protected string _taxReportingScheme;

        protected bool _isInvoiceCorrected;

        protected string _originalVATInvoiceNumber;

        protected string _invoiceCorrectionDetails;

        protected string _sDIInvoiceDeliveryStatus;

        protected string _sDIInvoiceErrorCode;

        protected string _sDIInvoiceErrorDescription;

        protected Nullable<System.DateTime> _sDIInvoiceStatusLastUpdatedDate;

        protected string _taxCollectionResponsibility;

        protected string _buyerTaxRegistrationType;

        protected string _buyerEInvoiceAccountId;

        protected bool _isAmazonInvoiced;

        protected string _eInvoiceUrl;

        protected System.DateTime _erstelltUtc;

        protected System.DateTime _aktualisiertUtc;

        protected Nullable<System.DateTime> _statusAktualisiertUtc;

        protected Nullable<System.DateTime> _verarbeitetUtc;

        #region Properties

        [Column("kMessageId", TypeName = "bigint")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual long MessageIdId
        {
            get
            {
                return Get(_messageIdId, "MessageIdId");
            }
            set
            {
                Set(ref _messageIdId, value, "MessageIdId");
            }
        }

        [Column("kUser", TypeName = "int")]
        public virtual int UserId
        {
            get
            {
                return Get(_userId, "UserId");
            }
            set
            {
                Set(ref _userId, value, "UserId");
            }
        }

        [Column("MarketplaceID", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual string MarketplaceID
        {
            get
            {
                return Get(_marketplaceID, "MarketplaceID");
            }
            set
            {
                Set(ref _marketplaceID, value, "MarketplaceID");
            }
        }

        [Column("MerchantID", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string MerchantID
        {
            get
            {
                return Get(_merchantID, "MerchantID");
            }
            set
            {
                Set(ref _merchantID, value, "MerchantID");
            }
        }

        [Column("OrderDate", TypeName = "date")]
        public virtual Nullable<System.DateTime> OrderDate
        {
            get
            {
                return Get(_orderDate, "OrderDate");
            }
            set
            {
                Set(ref _orderDate, value, "OrderDate");
            }
        }

        [Column("TransactionType", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string TransactionType
        {
            get
            {
                return Get(_transactionType, "TransactionType");
            }
            set
            {
                Set(ref _transactionType, value, "TransactionType");
            }
        }

        [Column("OrderID", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string OrderID
        {
            get
            {
                return Get(_orderID, "OrderID");
            }
            set
            {
                Set(ref _orderID, value, "OrderID");
            }
        }

        [Column("ShipmentDate", TypeName = "date")]
        public virtual Nullable<System.DateTime> ShipmentDate
        {
            get
            {
                return Get(_shipmentDate, "ShipmentDate");
            }
            set
            {
                Set(ref _shipmentDate, value, "ShipmentDate");
            }
        }

        [Column("ShipmentID", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string ShipmentID
        {
            get
            {
                return Get(_shipmentID, "ShipmentID");
            }
            set
            {
                Set(ref _shipmentID, value, "ShipmentID");
            }
        }

        [Column("TransactionID", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string TransactionID
        {
            get
            {
                return Get(_transactionID, "TransactionID");
            }
            set
            {
                Set(ref _transactionID, value, "TransactionID");
            }
        }

        [Column("ASIN", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string ASIN
        {
            get
            {
                return Get(_aSIN, "ASIN");
            }
            set
            {
                Set(ref _aSIN, value, "ASIN");
            }
        }

        [Column("SKU", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string SKU
        {
            get
            {
                return Get(_sKU, "SKU");
            }
            set
            {
                Set(ref _sKU, value, "SKU");
            }
        }

        [Column("Quantity", TypeName = "int")]
        public virtual Nullable<int> Quantity
        {
            get
            {
                return Get(_quantity, "Quantity");
            }
            set
            {
                Set(ref _quantity, value, "Quantity");
            }
        }

        [Column("TaxCalculationDate", TypeName = "date")]
        public virtual Nullable<System.DateTime> TaxCalculationDate
        {
            get
            {
                return Get(_taxCalculationDate, "TaxCalculationDate");
            }
            set
            {
                Set(ref _taxCalculationDate, value, "TaxCalculationDate");
            }
        }

        [Column("TaxRate", TypeName = "decimal")]
        public virtual Nullable<decimal> TaxRate
        {
            get
            {
                return Get(_taxRate, "TaxRate");
            }
            set
            {
                Set(ref _taxRate, value, "TaxRate");
            }
        }

        [Column("ProductTaxCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string ProductTaxCode
        {
            get
            {
                return Get(_productTaxCode, "ProductTaxCode");
            }
            set
            {
                Set(ref _productTaxCode, value, "ProductTaxCode");
            }
        }

        [Column("Currency", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual string Currency
        {
            get
            {
                return Get(_currency, "Currency");
            }
            set
            {
                Set(ref _currency, value, "Currency");
            }
        }

        [Column("TaxType", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string TaxType
        {
            get
            {
                return Get(_taxType, "TaxType");
            }
            set
            {
                Set(ref _taxType, value, "TaxType");
            }
        }

        [Column("TaxCalculationReasonCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string TaxCalculationReasonCode
        {
            get
            {
                return Get(_taxCalculationReasonCode, "TaxCalculationReasonCode");
            }
            set
            {
                Set(ref _taxCalculationReasonCode, value, "TaxCalculationReasonCode");
            }
        }

        [Column("TaxAddressRole", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string TaxAddressRole
        {
            get
            {
                return Get(_taxAddressRole, "TaxAddressRole");
            }
            set
            {
                Set(ref _taxAddressRole, value, "TaxAddressRole");
            }
        }

        [Column("JurisdictionLevel", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string JurisdictionLevel
        {
            get
            {
                return Get(_jurisdictionLevel, "JurisdictionLevel");
            }
            set
            {
                Set(ref _jurisdictionLevel, value, "JurisdictionLevel");
            }
        }

        [Column("JurisdictionName", TypeName = "nvarchar")]
        [MaxLength(80)]
        public virtual string JurisdictionName
        {
            get
            {
                return Get(_jurisdictionName, "JurisdictionName");
            }
            set
            {
                Set(ref _jurisdictionName, value, "JurisdictionName");
            }
        }

        [Column("OUR_PRICETaxInclusiveSellingPrice", TypeName = "decimal")]
        public virtual Nullable<decimal> OURPRICETaxInclusiveSellingPrice
        {
            get
            {
                return Get(_oURPRICETaxInclusiveSellingPrice, "OURPRICETaxInclusiveSellingPrice");
            }
            set
            {
                Set(ref _oURPRICETaxInclusiveSellingPrice, value, "OURPRICETaxInclusiveSellingPrice");
            }
        }

        [Column("OUR_PRICETaxAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> OURPRICETaxAmount
        {
            get
            {
                return Get(_oURPRICETaxAmount, "OURPRICETaxAmount");
            }
            set
            {
                Set(ref _oURPRICETaxAmount, value, "OURPRICETaxAmount");
            }
        }

        [Column("OUR_PRICETaxExclusiveSellingPrice", TypeName = "decimal")]
        public virtual Nullable<decimal> OURPRICETaxExclusiveSellingPrice
        {
            get
            {
                return Get(_oURPRICETaxExclusiveSellingPrice, "OURPRICETaxExclusiveSellingPrice");
            }
            set
            {
                Set(ref _oURPRICETaxExclusiveSellingPrice, value, "OURPRICETaxExclusiveSellingPrice");
            }
        }

        [Column("OUR_PRICETaxInclusivePromoAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> OURPRICETaxInclusivePromoAmount
        {
            get
            {
                return Get(_oURPRICETaxInclusivePromoAmount, "OURPRICETaxInclusivePromoAmount");
            }
            set
            {
                Set(ref _oURPRICETaxInclusivePromoAmount, value, "OURPRICETaxInclusivePromoAmount");
            }
        }

        [Column("OUR_PRICETaxAmountPromo", TypeName = "decimal")]
        public virtual Nullable<decimal> OURPRICETaxAmountPromo
        {
            get
            {
                return Get(_oURPRICETaxAmountPromo, "OURPRICETaxAmountPromo");
            }
            set
            {
                Set(ref _oURPRICETaxAmountPromo, value, "OURPRICETaxAmountPromo");
            }
        }

        [Column("OUR_PRICETaxExclusivePromoAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> OURPRICETaxExclusivePromoAmount
        {
            get
            {
                return Get(_oURPRICETaxExclusivePromoAmount, "OURPRICETaxExclusivePromoAmount");
            }
            set
            {
                Set(ref _oURPRICETaxExclusivePromoAmount, value, "OURPRICETaxExclusivePromoAmount");
            }
        }

        [Column("SHIPPINGTaxInclusiveSellingPrice", TypeName = "decimal")]
        public virtual Nullable<decimal> SHIPPINGTaxInclusiveSellingPrice
        {
            get
            {
                return Get(_sHIPPINGTaxInclusiveSellingPrice, "SHIPPINGTaxInclusiveSellingPrice");
            }
            set
            {
                Set(ref _sHIPPINGTaxInclusiveSellingPrice, value, "SHIPPINGTaxInclusiveSellingPrice");
            }
        }

        [Column("SHIPPINGTaxAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> SHIPPINGTaxAmount
        {
            get
            {
                return Get(_sHIPPINGTaxAmount, "SHIPPINGTaxAmount");
            }
            set
            {
                Set(ref _sHIPPINGTaxAmount, value, "SHIPPINGTaxAmount");
            }
        }

        [Column("SHIPPINGTaxExclusiveSellingPrice", TypeName = "decimal")]
        public virtual Nullable<decimal> SHIPPINGTaxExclusiveSellingPrice
        {
            get
            {
                return Get(_sHIPPINGTaxExclusiveSellingPrice, "SHIPPINGTaxExclusiveSellingPrice");
            }
            set
            {
                Set(ref _sHIPPINGTaxExclusiveSellingPrice, value, "SHIPPINGTaxExclusiveSellingPrice");
            }
        }

        [Column("SHIPPINGTaxInclusivePromoAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> SHIPPINGTaxInclusivePromoAmount
        {
            get
            {
                return Get(_sHIPPINGTaxInclusivePromoAmount, "SHIPPINGTaxInclusivePromoAmount");
            }
            set
            {
                Set(ref _sHIPPINGTaxInclusivePromoAmount, value, "SHIPPINGTaxInclusivePromoAmount");
            }
        }

        [Column("SHIPPINGTaxAmountPromo", TypeName = "decimal")]
        public virtual Nullable<decimal> SHIPPINGTaxAmountPromo
        {
            get
            {
                return Get(_sHIPPINGTaxAmountPromo, "SHIPPINGTaxAmountPromo");
            }
            set
            {
                Set(ref _sHIPPINGTaxAmountPromo, value, "SHIPPINGTaxAmountPromo");
            }
        }

        [Column("SHIPPINGTaxExclusivePromoAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> SHIPPINGTaxExclusivePromoAmount
        {
            get
            {
                return Get(_sHIPPINGTaxExclusivePromoAmount, "SHIPPINGTaxExclusivePromoAmount");
            }
            set
            {
                Set(ref _sHIPPINGTaxExclusivePromoAmount, value, "SHIPPINGTaxExclusivePromoAmount");
            }
        }

        [Column("GIFTWRAPTaxInclusiveSellingPrice", TypeName = "decimal")]
        public virtual Nullable<decimal> GIFTWRAPTaxInclusiveSellingPrice
        {
            get
            {
                return Get(_gIFTWRAPTaxInclusiveSellingPrice, "GIFTWRAPTaxInclusiveSellingPrice");
            }
            set
            {
                Set(ref _gIFTWRAPTaxInclusiveSellingPrice, value, "GIFTWRAPTaxInclusiveSellingPrice");
            }
        }

        [Column("GIFTWRAPTaxAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> GIFTWRAPTaxAmount
        {
            get
            {
                return Get(_gIFTWRAPTaxAmount, "GIFTWRAPTaxAmount");
            }
            set
            {
                Set(ref _gIFTWRAPTaxAmount, value, "GIFTWRAPTaxAmount");
            }
        }

        [Column("GIFTWRAPTaxExclusiveSellingPrice", TypeName = "decimal")]
        public virtual Nullable<decimal> GIFTWRAPTaxExclusiveSellingPrice
        {
            get
            {
                return Get(_gIFTWRAPTaxExclusiveSellingPrice, "GIFTWRAPTaxExclusiveSellingPrice");
            }
            set
            {
                Set(ref _gIFTWRAPTaxExclusiveSellingPrice, value, "GIFTWRAPTaxExclusiveSellingPrice");
            }
        }

        [Column("GIFTWRAPTaxInclusivePromoAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> GIFTWRAPTaxInclusivePromoAmount
        {
            get
            {
                return Get(_gIFTWRAPTaxInclusivePromoAmount, "GIFTWRAPTaxInclusivePromoAmount");
            }
            set
            {
                Set(ref _gIFTWRAPTaxInclusivePromoAmount, value, "GIFTWRAPTaxInclusivePromoAmount");
            }
        }

        [Column("GIFTWRAPTaxAmountPromo", TypeName = "decimal")]
        public virtual Nullable<decimal> GIFTWRAPTaxAmountPromo
        {
            get
            {
                return Get(_gIFTWRAPTaxAmountPromo, "GIFTWRAPTaxAmountPromo");
            }
            set
            {
                Set(ref _gIFTWRAPTaxAmountPromo, value, "GIFTWRAPTaxAmountPromo");
            }
        }

        [Column("GIFTWRAPTaxExclusivePromoAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> GIFTWRAPTaxExclusivePromoAmount
        {
            get
            {
                return Get(_gIFTWRAPTaxExclusivePromoAmount, "GIFTWRAPTaxExclusivePromoAmount");
            }
            set
            {
                Set(ref _gIFTWRAPTaxExclusivePromoAmount, value, "GIFTWRAPTaxExclusivePromoAmount");
            }
        }

        [Column("SellerTaxRegistration", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string SellerTaxRegistration
        {
            get
            {
                return Get(_sellerTaxRegistration, "SellerTaxRegistration");
            }
            set
            {
                Set(ref _sellerTaxRegistration, value, "SellerTaxRegistration");
            }
        }

        [Column("SellerTaxRegistrationJurisdiction", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual string SellerTaxRegistrationJurisdiction
        {
            get
            {
                return Get(_sellerTaxRegistrationJurisdiction, "SellerTaxRegistrationJurisdiction");
            }
            set
            {
                Set(ref _sellerTaxRegistrationJurisdiction, value, "SellerTaxRegistrationJurisdiction");
            }
        }

        [Column("BuyerTaxRegistration", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string BuyerTaxRegistration
        {
            get
            {
                return Get(_buyerTaxRegistration, "BuyerTaxRegistration");
            }
            set
            {
                Set(ref _buyerTaxRegistration, value, "BuyerTaxRegistration");
            }
        }

        [Column("BuyerTaxRegistrationJurisdiction", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual string BuyerTaxRegistrationJurisdiction
        {
            get
            {
                return Get(_buyerTaxRegistrationJurisdiction, "BuyerTaxRegistrationJurisdiction");
            }
            set
            {
                Set(ref _buyerTaxRegistrationJurisdiction, value, "BuyerTaxRegistrationJurisdiction");
            }
        }

        [Column("InvoiceLevelCurrencyCode", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual string InvoiceLevelCurrencyCode
        {
            get
            {
                return Get(_invoiceLevelCurrencyCode, "InvoiceLevelCurrencyCode");
            }
            set
            {
                Set(ref _invoiceLevelCurrencyCode, value, "InvoiceLevelCurrencyCode");
            }
        }

        [Column("InvoiceLevelExchangeRate", TypeName = "decimal")]
        public virtual Nullable<decimal> InvoiceLevelExchangeRate
        {
            get
            {
                return Get(_invoiceLevelExchangeRate, "InvoiceLevelExchangeRate");
            }
            set
            {
                Set(ref _invoiceLevelExchangeRate, value, "InvoiceLevelExchangeRate");
            }
        }

        [Column("InvoiceLevelExchangeRateDate", TypeName = "date")]
        public virtual Nullable<System.DateTime> InvoiceLevelExchangeRateDate
        {
            get
            {
                return Get(_invoiceLevelExchangeRateDate, "InvoiceLevelExchangeRateDate");
            }
            set
            {
                Set(ref _invoiceLevelExchangeRateDate, value, "InvoiceLevelExchangeRateDate");
            }
        }

        [Column("ConvertedTaxAmount", TypeName = "decimal")]
        public virtual Nullable<decimal> ConvertedTaxAmount
        {
            get
            {
                return Get(_convertedTaxAmount, "ConvertedTaxAmount");
            }
            set
            {
                Set(ref _convertedTaxAmount, value, "ConvertedTaxAmount");
            }
        }

        [Column("VATInvoiceNumber", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string VATInvoiceNumber
        {
            get
            {
                return Get(_vATInvoiceNumber, "VATInvoiceNumber");
            }
            set
            {
                Set(ref _vATInvoiceNumber, value, "VATInvoiceNumber");
            }
        }

        [Column("InvoiceUrl", TypeName = "nvarchar")]
        [MaxLength(500)]
        public virtual string InvoiceUrl
        {
            get
            {
                return Get(_invoiceUrl, "InvoiceUrl");
            }
            set
            {
                Set(ref _invoiceUrl, value, "InvoiceUrl");
            }
        }

        [Column("ExportOutsideEU", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual string ExportOutsideEU
        {
            get
            {
                return Get(_exportOutsideEU, "ExportOutsideEU");
            }
            set
            {
                Set(ref _exportOutsideEU, value, "ExportOutsideEU");
            }
        }

        [Column("ShipFromCity", TypeName = "nvarchar")]
        [MaxLength(300)]
        public virtual string ShipFromCity
        {
            get
            {
                return Get(_shipFromCity, "ShipFromCity");
            }
            set
            {
                Set(ref _shipFromCity, value, "ShipFromCity");
            }
        }

        [Column("ShipFromState", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string ShipFromState
        {
            get
            {
                return Get(_shipFromState, "ShipFromState");
            }
            set
            {
                Set(ref _shipFromState, value, "ShipFromState");
            }
        }

        [Column("ShipFromCountry", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual string ShipFromCountry
        {
            get
            {
                return Get(_shipFromCountry, "ShipFromCountry");
            }
            set
            {
                Set(ref _shipFromCountry, value, "ShipFromCountry");
            }
        }

        [Column("ShipFromPostalCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string ShipFromPostalCode
        {
            get
            {
                return Get(_shipFromPostalCode, "ShipFromPostalCode");
            }
            set
            {
                Set(ref _shipFromPostalCode, value, "ShipFromPostalCode");
            }
        }

        [Column("ShipFromTaxLocationCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string ShipFromTaxLocationCode
        {
            get
            {
                return Get(_shipFromTaxLocationCode, "ShipFromTaxLocationCode");
            }
            set
            {
                Set(ref _shipFromTaxLocationCode, value, "ShipFromTaxLocationCode");
            }
        }

        [Column("ShipToCity", TypeName = "nvarchar")]
        [MaxLength(300)]
        public virtual string ShipToCity
        {
            get
            {
                return Get(_shipToCity, "ShipToCity");
            }
            set
            {
                Set(ref _shipToCity, value, "ShipToCity");
            }
        }

        [Column("ShipToState", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string ShipToState
        {
            get
            {
                return Get(_shipToState, "ShipToState");
            }
            set
            {
                Set(ref _shipToState, value, "ShipToState");
            }
        }

        [Column("ShipToCountry", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual string ShipToCountry
        {
            get
            {
                return Get(_shipToCountry, "ShipToCountry");
            }
            set
            {
                Set(ref _shipToCountry, value, "ShipToCountry");
            }
        }

        [Column("ShipToPostalCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string ShipToPostalCode
        {
            get
            {
                return Get(_shipToPostalCode, "ShipToPostalCode");
            }
            set
            {
                Set(ref _shipToPostalCode, value, "ShipToPostalCode");
            }
        }

        [Column("ShipToLocationCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string ShipToLocationCode
        {
            get
            {
                return Get(_shipToLocationCode, "ShipToLocationCode");
            }
            set
            {
                Set(ref _shipToLocationCode, value, "ShipToLocationCode");
            }
        }

        [Column("ReturnFcCountry", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual string ReturnFcCountry
        {
            get
            {
                return Get(_returnFcCountry, "ReturnFcCountry");
            }
            set
            {
                Set(ref _returnFcCountry, value, "ReturnFcCountry");
            }
        }

        [Column("TaxReportingScheme", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string TaxReportingScheme
        {
            get
            {
                return Get(_taxReportingScheme, "TaxReportingScheme");
            }
            set
            {
                Set(ref _taxReportingScheme, value, "TaxReportingScheme");
            }
        }

        [Column("IsInvoiceCorrected", TypeName = "bit")]
        public virtual bool IsInvoiceCorrected
        {
            get
            {
                return Get(_isInvoiceCorrected, "IsInvoiceCorrected");
            }
            set
            {
                Set(ref _isInvoiceCorrected, value, "IsInvoiceCorrected");
            }
        }

        [Column("OriginalVATInvoiceNumber", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string OriginalVATInvoiceNumber
        {
            get
            {
                return Get(_originalVATInvoiceNumber, "OriginalVATInvoiceNumber");
            }
            set
            {
                Set(ref _originalVATInvoiceNumber, value, "OriginalVATInvoiceNumber");
            }
        }

        [Column("InvoiceCorrectionDetails", TypeName = "nvarchar")]
        public virtual string InvoiceCorrectionDetails
        {
            get
            {
                return Get(_invoiceCorrectionDetails, "InvoiceCorrectionDetails");
            }
            set
            {
                Set(ref _invoiceCorrectionDetails, value, "InvoiceCorrectionDetails");
            }
        }

        [Column("SDIInvoiceDeliveryStatus", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string SDIInvoiceDeliveryStatus
        {
            get
            {
                return Get(_sDIInvoiceDeliveryStatus, "SDIInvoiceDeliveryStatus");
            }
            set
            {
                Set(ref _sDIInvoiceDeliveryStatus, value, "SDIInvoiceDeliveryStatus");
            }
        }

        [Column("SDIInvoiceErrorCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string SDIInvoiceErrorCode
        {
            get
            {
                return Get(_sDIInvoiceErrorCode, "SDIInvoiceErrorCode");
            }
            set
            {
                Set(ref _sDIInvoiceErrorCode, value, "SDIInvoiceErrorCode");
            }
        }

        [Column("SDIInvoiceErrorDescription", TypeName = "nvarchar")]
        public virtual string SDIInvoiceErrorDescription
        {
            get
            {
                return Get(_sDIInvoiceErrorDescription, "SDIInvoiceErrorDescription");
            }
            set
            {
                Set(ref _sDIInvoiceErrorDescription, value, "SDIInvoiceErrorDescription");
            }
        }

        [Column("SDIInvoiceStatusLastUpdatedDate", TypeName = "date")]
        public virtual Nullable<System.DateTime> SDIInvoiceStatusLastUpdatedDate
        {
            get
            {
                return Get(_sDIInvoiceStatusLastUpdatedDate, "SDIInvoiceStatusLastUpdatedDate");
            }
            set
            {
                Set(ref _sDIInvoiceStatusLastUpdatedDate, value, "SDIInvoiceStatusLastUpdatedDate");
            }
        }

        [Column("TaxCollectionResponsibility", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string TaxCollectionResponsibility
        {
            get
            {
                return Get(_taxCollectionResponsibility, "TaxCollectionResponsibility");
            }
            set
            {
                Set(ref _taxCollectionResponsibility, value, "TaxCollectionResponsibility");
            }
        }

        [Column("BuyerTaxRegistrationType", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string BuyerTaxRegistrationType
        {
            get
            {
                return Get(_buyerTaxRegistrationType, "BuyerTaxRegistrationType");
            }
            set
            {
                Set(ref _buyerTaxRegistrationType, value, "BuyerTaxRegistrationType");
            }
        }

        [Column("BuyerEInvoiceAccountId", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string BuyerEInvoiceAccountId
        {
            get
            {
                return Get(_buyerEInvoiceAccountId, "BuyerEInvoiceAccountId");
            }
            set
            {
                Set(ref _buyerEInvoiceAccountId, value, "BuyerEInvoiceAccountId");
            }
        }

        [Column("IsAmazonInvoiced", TypeName = "bit")]
        public virtual bool IsAmazonInvoiced
        {
            get
            {
                return Get(_isAmazonInvoiced, "IsAmazonInvoiced");
            }
            set
            {
                Set(ref _isAmazonInvoiced, value, "IsAmazonInvoiced");
            }
        }

        [Column("EInvoiceUrl", TypeName = "nvarchar")]
        [MaxLength(500)]
        public virtual string EInvoiceUrl
        {
            get
            {
                return Get(_eInvoiceUrl, "EInvoiceUrl");
            }
            set
            {
                Set(ref _eInvoiceUrl, value, "EInvoiceUrl");
            }
        }

        [Column("dErstelltUtc", TypeName = "datetime2")]
        public virtual System.DateTime ErstelltUtc
        {
            get
            {
                return Get(_erstelltUtc, "ErstelltUtc");
            }
            set
            {
                Set(ref _erstelltUtc, value, "ErstelltUtc");
            }
        }

        [Column("dAktualisiertUtc", TypeName = "datetime2")]
        public virtual System.DateTime AktualisiertUtc
        {
            get
            {
                return Get(_aktualisiertUtc, "AktualisiertUtc");
            }
            set
            {
                Set(ref _aktualisiertUtc, value, "AktualisiertUtc");
            }
        }

        [Column("dStatusAktualisiertUtc", TypeName = "datetime2")]
        public virtual Nullable<System.DateTime> StatusAktualisiertUtc
        {
            get
            {
                return Get(_statusAktualisiertUtc, "StatusAktualisiertUtc");
            }
            set
            {
                Set(ref _statusAktualisiertUtc, value, "StatusAktualisiertUtc");
            }
        }

        [Column("dVerarbeitetUtc", TypeName = "datetime2")]
        public virtual Nullable<System.DateTime> VerarbeitetUtc
        {
            get
            {
                return Get(_verarbeitetUtc, "VerarbeitetUtc");
            }
            set
            {
                Set(ref _verarbeitetUtc, value, "VerarbeitetUtc");
            }
        }

        #endregion // Properties
        #region Construction and Copying

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                VcsEntityBase entity = item as VcsEntityBase;
                if (entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }

        protected virtual void CopyTo(VcsEntityBase entity)
        {
            entity._messageIdId = this._messageIdId;
            entity._userId = this._userId;
            entity._marketplaceID = this._marketplaceID;
            entity._merchantID = this._merchantID;
            entity._orderDate = this._orderDate;
            entity._transactionType = this._transactionType;
            entity._orderID = this._orderID;
            entity._shipmentDate = this._shipmentDate;
            entity._shipmentID = this._shipmentID;
            entity._transactionID = this._transactionID;
            entity._aSIN = this._aSIN;
            entity._sKU = this._sKU;
            entity._quantity = this._quantity;
            entity._taxCalculationDate = this._taxCalculationDate;
            entity._taxRate = this._taxRate;
            entity._productTaxCode = this._productTaxCode;
            entity._currency = this._currency;
            entity._taxType = this._taxType;
            entity._taxCalculationReasonCode = this._taxCalculationReasonCode;
            entity._taxAddressRole = this._taxAddressRole;
            entity._jurisdictionLevel = this._jurisdictionLevel;
            entity._jurisdictionName = this._jurisdictionName;
            entity._oURPRICETaxInclusiveSellingPrice = this._oURPRICETaxInclusiveSellingPrice;
            entity._oURPRICETaxAmount = this._oURPRICETaxAmount;
            entity._oURPRICETaxExclusiveSellingPrice = this._oURPRICETaxExclusiveSellingPrice;
            entity._oURPRICETaxInclusivePromoAmount = this._oURPRICETaxInclusivePromoAmount;
            entity._oURPRICETaxAmountPromo = this._oURPRICETaxAmountPromo;
            entity._oURPRICETaxExclusivePromoAmount = this._oURPRICETaxExclusivePromoAmount;
            entity._sHIPPINGTaxInclusiveSellingPrice = this._sHIPPINGTaxInclusiveSellingPrice;
            entity._sHIPPINGTaxAmount = this._sHIPPINGTaxAmount;
            entity._sHIPPINGTaxExclusiveSellingPrice = this._sHIPPINGTaxExclusiveSellingPrice;
            entity._sHIPPINGTaxInclusivePromoAmount = this._sHIPPINGTaxInclusivePromoAmount;
            entity._sHIPPINGTaxAmountPromo = this._sHIPPINGTaxAmountPromo;
            entity._sHIPPINGTaxExclusivePromoAmount = this._sHIPPINGTaxExclusivePromoAmount;
            entity._gIFTWRAPTaxInclusiveSellingPrice = this._gIFTWRAPTaxInclusiveSellingPrice;
            entity._gIFTWRAPTaxAmount = this._gIFTWRAPTaxAmount;
            entity._gIFTWRAPTaxExclusiveSellingPrice = this._gIFTWRAPTaxExclusiveSellingPrice;
            entity._gIFTWRAPTaxInclusivePromoAmount = this._gIFTWRAPTaxInclusivePromoAmount;
            entity._gIFTWRAPTaxAmountPromo = this._gIFTWRAPTaxAmountPromo;
            entity._gIFTWRAPTaxExclusivePromoAmount = this._gIFTWRAPTaxExclusivePromoAmount;
            entity._sellerTaxRegistration = this._sellerTaxRegistration;
            entity._sellerTaxRegistrationJurisdiction = this._sellerTaxRegistrationJurisdiction;
            entity._buyerTaxRegistration = this._buyerTaxRegistration;
            entity._buyerTaxRegistrationJurisdiction = this._buyerTaxRegistrationJurisdiction;
            entity._invoiceLevelCurrencyCode = this._invoiceLevelCurrencyCode;
            entity._invoiceLevelExchangeRate = this._invoiceLevelExchangeRate;
            entity._invoiceLevelExchangeRateDate = this._invoiceLevelExchangeRateDate;
            entity._convertedTaxAmount = this._convertedTaxAmount;
            entity._vATInvoiceNumber = this._vATInvoiceNumber;
            entity._invoiceUrl = this._invoiceUrl;
            entity._exportOutsideEU = this._exportOutsideEU;
            entity._shipFromCity = this._shipFromCity;
            entity._shipFromState = this._shipFromState;
            entity._shipFromCountry = this._shipFromCountry;
            entity._shipFromPostalCode = this._shipFromPostalCode;
            entity._shipFromTaxLocationCode = this._shipFromTaxLocationCode;
            entity._shipToCity = this._shipToCity;
            entity._shipToState = this._shipToState;
            entity._shipToCountry = this._shipToCountry;
            entity._shipToPostalCode = this._shipToPostalCode;
            entity._shipToLocationCode = this._shipToLocationCode;
            entity._returnFcCountry = this._returnFcCountry;
            entity._taxReportingScheme = this._taxReportingScheme;
            entity._isInvoiceCorrected = this._isInvoiceCorrected;
            entity._originalVATInvoiceNumber = this._originalVATInvoiceNumber;
            entity._invoiceCorrectionDetails = this._invoiceCorrectionDetails;
            entity._sDIInvoiceDeliveryStatus = this._sDIInvoiceDeliveryStatus;
            entity._sDIInvoiceErrorCode = this._sDIInvoiceErrorCode;
            entity._sDIInvoiceErrorDescription = this._sDIInvoiceErrorDescription;
            entity._sDIInvoiceStatusLastUpdatedDate = this._sDIInvoiceStatusLastUpdatedDate;
            entity._taxCollectionResponsibility = this._taxCollectionResponsibility;
            entity._buyerTaxRegistrationType = this._buyerTaxRegistrationType;
            entity._buyerEInvoiceAccountId = this._buyerEInvoiceAccountId;
            entity._isAmazonInvoiced = this._isAmazonInvoiced;
            entity._eInvoiceUrl = this._eInvoiceUrl;
            entity._erstelltUtc = this._erstelltUtc;
            entity._aktualisiertUtc = this._aktualisiertUtc;
            entity._statusAktualisiertUtc = this._statusAktualisiertUtc;
            entity._verarbeitetUtc = this._verarbeitetUtc;
        }

        #endregion // Construction and Copying

        public VcsEntityBase()
        {
        }
        #region Constraint Definitions

        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_Amazon_tVcs = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_Amazon_tVcs", new string[] {
                        "kMessageId"});
        }
        #endregion // Constraint Definitions
    }
}
