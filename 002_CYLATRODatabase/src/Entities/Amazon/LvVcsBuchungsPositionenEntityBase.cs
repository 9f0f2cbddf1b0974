using System;
using System.Linq;
using CYLATRO.Database.Entities;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.Amazon
{
    [Table("lvVcsBuchungsPositionen", Schema = "Amazon")]
    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
    public class LvVcsBuchungsPositionenEntityBase : EntityBase
    {
        #region Backing fields        
        
        /// <summary>
        /// kMessageId
        /// </summary>
        protected Int64 _messageIdId;
        
        /// <summary>
        /// kUser
        /// </summary>
        protected Int32 _userId;
        
        /// <summary>
        /// MarketplaceID
        /// </summary>
        protected String _marketplaceID;
        
        /// <summary>
        /// MerchantID
        /// </summary>
        protected String _merchantID;
        
        /// <summary>
        /// OrderDate
        /// </summary>
        protected System.Nullable<DateTime> _orderDate;
        
        /// <summary>
        /// TransactionType
        /// </summary>
        protected String _transactionType;
        
        /// <summary>
        /// OrderID
        /// </summary>
        protected String _orderID;
        
        /// <summary>
        /// ShipmentDate
        /// </summary>
        protected System.Nullable<DateTime> _shipmentDate;
        
        /// <summary>
        /// ShipmentID
        /// </summary>
        protected String _shipmentID;
        
        /// <summary>
        /// TransactionID
        /// </summary>
        protected String _transactionID;
        
        /// <summary>
        /// ASIN
        /// </summary>
        protected String _aSIN;
        
        /// <summary>
        /// SKU
        /// </summary>
        protected String _sKU;
        
        /// <summary>
        /// Quantity
        /// </summary>
        protected Int32 _quantity;
        
        /// <summary>
        /// TaxCalculationDate
        /// </summary>
        protected System.Nullable<DateTime> _taxCalculationDate;
        
        /// <summary>
        /// TaxRate
        /// </summary>
        protected Decimal _taxRate;
        
        /// <summary>
        /// ProductTaxCode
        /// </summary>
        protected String _productTaxCode;
        
        /// <summary>
        /// Currency
        /// </summary>
        protected String _currency;
        
        /// <summary>
        /// TaxType
        /// </summary>
        protected String _taxType;
        
        /// <summary>
        /// TaxCalculationReasonCode
        /// </summary>
        protected String _taxCalculationReasonCode;
        
        /// <summary>
        /// TaxAddressRole
        /// </summary>
        protected String _taxAddressRole;
        
        /// <summary>
        /// JurisdictionLevel
        /// </summary>
        protected String _jurisdictionLevel;
        
        /// <summary>
        /// JurisdictionName
        /// </summary>
        protected String _jurisdictionName;
        
        /// <summary>
        /// OURPRICETaxInclusiveSellingPrice
        /// </summary>
        protected Decimal _oURPRICETaxInclusiveSellingPrice;
        
        /// <summary>
        /// OURPRICETaxAmount
        /// </summary>
        protected Decimal _oURPRICETaxAmount;
        
        /// <summary>
        /// OURPRICETaxExclusiveSellingPrice
        /// </summary>
        protected Decimal _oURPRICETaxExclusiveSellingPrice;
        
        /// <summary>
        /// OURPRICETaxInclusivePromoAmount
        /// </summary>
        protected Decimal _oURPRICETaxInclusivePromoAmount;
        
        /// <summary>
        /// OURPRICETaxAmountPromo
        /// </summary>
        protected Decimal _oURPRICETaxAmountPromo;
        
        /// <summary>
        /// OURPRICETaxExclusivePromoAmount
        /// </summary>
        protected Decimal _oURPRICETaxExclusivePromoAmount;
        
        /// <summary>
        /// SHIPPINGTaxInclusiveSellingPrice
        /// </summary>
        protected Decimal _sHIPPINGTaxInclusiveSellingPrice;
        
        /// <summary>
        /// SHIPPINGTaxAmount
        /// </summary>
        protected Decimal _sHIPPINGTaxAmount;
        
        /// <summary>
        /// SHIPPINGTaxExclusiveSellingPrice
        /// </summary>
        protected Decimal _sHIPPINGTaxExclusiveSellingPrice;
        
        /// <summary>
        /// SHIPPINGTaxInclusivePromoAmount
        /// </summary>
        protected Decimal _sHIPPINGTaxInclusivePromoAmount;
        
        /// <summary>
        /// SHIPPINGTaxAmountPromo
        /// </summary>
        protected Decimal _sHIPPINGTaxAmountPromo;
        
        /// <summary>
        /// SHIPPINGTaxExclusivePromoAmount
        /// </summary>
        protected Decimal _sHIPPINGTaxExclusivePromoAmount;
        
        /// <summary>
        /// GIFTWRAPTaxInclusiveSellingPrice
        /// </summary>
        protected Decimal _gIFTWRAPTaxInclusiveSellingPrice;
        
        /// <summary>
        /// GIFTWRAPTaxAmount
        /// </summary>
        protected Decimal _gIFTWRAPTaxAmount;
        
        /// <summary>
        /// GIFTWRAPTaxExclusiveSellingPrice
        /// </summary>
        protected Decimal _gIFTWRAPTaxExclusiveSellingPrice;
        
        /// <summary>
        /// GIFTWRAPTaxInclusivePromoAmount
        /// </summary>
        protected Decimal _gIFTWRAPTaxInclusivePromoAmount;
        
        /// <summary>
        /// GIFTWRAPTaxAmountPromo
        /// </summary>
        protected Decimal _gIFTWRAPTaxAmountPromo;
        
        /// <summary>
        /// GIFTWRAPTaxExclusivePromoAmount
        /// </summary>
        protected Decimal _gIFTWRAPTaxExclusivePromoAmount;
        
        /// <summary>
        /// SellerTaxRegistration
        /// </summary>
        protected String _sellerTaxRegistration;
        
        /// <summary>
        /// SellerTaxRegistrationJurisdiction
        /// </summary>
        protected String _sellerTaxRegistrationJurisdiction;
        
        /// <summary>
        /// BuyerTaxRegistration
        /// </summary>
        protected String _buyerTaxRegistration;
        
        /// <summary>
        /// BuyerTaxRegistrationJurisdiction
        /// </summary>
        protected String _buyerTaxRegistrationJurisdiction;
        
        /// <summary>
        /// InvoiceLevelCurrencyCode
        /// </summary>
        protected String _invoiceLevelCurrencyCode;
        
        /// <summary>
        /// InvoiceLevelExchangeRate
        /// </summary>
        protected Decimal _invoiceLevelExchangeRate;
        
        /// <summary>
        /// InvoiceLevelExchangeRateDate
        /// </summary>
        protected System.Nullable<DateTime> _invoiceLevelExchangeRateDate;
        
        /// <summary>
        /// ConvertedTaxAmount
        /// </summary>
        protected Decimal _convertedTaxAmount;
        
        /// <summary>
        /// VATInvoiceNumber
        /// </summary>
        protected String _vATInvoiceNumber;
        
        /// <summary>
        /// InvoiceUrl
        /// </summary>
        protected String _invoiceUrl;
        
        /// <summary>
        /// ExportOutsideEU
        /// </summary>
        protected String _exportOutsideEU;
        
        /// <summary>
        /// ShipFromCity
        /// </summary>
        protected String _shipFromCity;
        
        /// <summary>
        /// ShipFromState
        /// </summary>
        protected String _shipFromState;
        
        /// <summary>
        /// ShipFromCountry
        /// </summary>
        protected String _shipFromCountry;
        
        /// <summary>
        /// ShipFromPostalCode
        /// </summary>
        protected String _shipFromPostalCode;
        
        /// <summary>
        /// ShipFromTaxLocationCode
        /// </summary>
        protected String _shipFromTaxLocationCode;
        
        /// <summary>
        /// ShipToCity
        /// </summary>
        protected String _shipToCity;
        
        /// <summary>
        /// ShipToState
        /// </summary>
        protected String _shipToState;
        
        /// <summary>
        /// ShipToCountry
        /// </summary>
        protected String _shipToCountry;
        
        /// <summary>
        /// ShipToPostalCode
        /// </summary>
        protected String _shipToPostalCode;
        
        /// <summary>
        /// ShipToLocationCode
        /// </summary>
        protected String _shipToLocationCode;
        
        /// <summary>
        /// ReturnFcCountry
        /// </summary>
        protected String _returnFcCountry;
        
        /// <summary>
        /// TaxReportingScheme
        /// </summary>
        protected String _taxReportingScheme;
        
        /// <summary>
        /// IsInvoiceCorrected
        /// </summary>
        protected Boolean _isInvoiceCorrected;
        
        /// <summary>
        /// OriginalVATInvoiceNumber
        /// </summary>
        protected String _originalVATInvoiceNumber;
        
        /// <summary>
        /// InvoiceCorrectionDetails
        /// </summary>
        protected String _invoiceCorrectionDetails;
        
        /// <summary>
        /// SDIInvoiceDeliveryStatus
        /// </summary>
        protected String _sDIInvoiceDeliveryStatus;
        
        /// <summary>
        /// SDIInvoiceErrorCode
        /// </summary>
        protected String _sDIInvoiceErrorCode;
        
        /// <summary>
        /// SDIInvoiceErrorDescription
        /// </summary>
        protected String _sDIInvoiceErrorDescription;
        
        /// <summary>
        /// SDIInvoiceStatusLastUpdatedDate
        /// </summary>
        protected System.Nullable<DateTime> _sDIInvoiceStatusLastUpdatedDate;
        
        /// <summary>
        /// TaxCollectionResponsibility
        /// </summary>
        protected String _taxCollectionResponsibility;
        
        /// <summary>
        /// BuyerTaxRegistrationType
        /// </summary>
        protected String _buyerTaxRegistrationType;
        
        /// <summary>
        /// BuyerEInvoiceAccountId
        /// </summary>
        protected String _buyerEInvoiceAccountId;
        
        /// <summary>
        /// IsAmazonInvoiced
        /// </summary>
        protected Boolean _isAmazonInvoiced;
        
        /// <summary>
        /// EInvoiceUrl
        /// </summary>
        protected String _eInvoiceUrl;
        
        /// <summary>
        /// dErstelltUtc
        /// </summary>
        protected DateTime _erstelltUtc;
        
        /// <summary>
        /// dAktualisiertUtc
        /// </summary>
        protected DateTime _aktualisiertUtc;
        
        /// <summary>
        /// dStatusAktualisiertUtc
        /// </summary>
        protected System.Nullable<DateTime> _statusAktualisiertUtc;
        
        /// <summary>
        /// dVerarbeitetUtc
        /// </summary>
        protected System.Nullable<DateTime> _verarbeitetUtc;
        
        /// <summary>
        /// cDocumentType
        /// </summary>
        protected String _documentType;
        
        /// <summary>
        /// fTaxInclusivePrice
        /// </summary>
        protected System.Nullable<Decimal> _taxInclusivePrice;
        
        /// <summary>
        /// fTaxExclusivePrice
        /// </summary>
        protected System.Nullable<Decimal> _taxExclusivePrice;
        
        /// <summary>
        /// fShippingTaxInclusivePrice
        /// </summary>
        protected System.Nullable<Decimal> _shippingTaxInclusivePrice;
        
        /// <summary>
        /// fShippingTaxExclusivePrice
        /// </summary>
        protected System.Nullable<Decimal> _shippingTaxExclusivePrice;
        
        /// <summary>
        /// fGiftwrapTaxInclusivePrice
        /// </summary>
        protected System.Nullable<Decimal> _giftwrapTaxInclusivePrice;
        
        /// <summary>
        /// fGiftwrapTaxExclusivePrice
        /// </summary>
        protected System.Nullable<Decimal> _giftwrapTaxExclusivePrice;
        
        /// <summary>
        /// cIdentifier
        /// </summary>
        protected String _identifier;
        #endregion

        #region Properties        

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[kMessageId]<br />
        /// Type: System.Int64, Max. Length = 8, Nullable = False<br />
        /// </summary>
        [Column("kMessageId", TypeName = "bigint")]
        public virtual Int64 MessageIdId
        {
            get { return Get<Int64>(_messageIdId); }
            set 
            {
                Set<Int64>(ref _messageIdId, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[kUser]<br />
        /// Type: System.Int32, Max. Length = 4, Nullable = False<br />
        /// </summary>
        [Column("kUser", TypeName = "int")]
        public virtual Int32 UserId
        {
            get { return Get<Int32>(_userId); }
            set 
            {
                Set<Int32>(ref _userId, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[MarketplaceID]<br />
        /// Type: System.String, Max. Length = 20, Nullable = True<br />
        /// </summary>
        [Column("MarketplaceID", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual String MarketplaceID
        {
            get { return Get<String>(_marketplaceID); }
            set 
            {
                Set<String>(ref _marketplaceID, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[MerchantID]<br />
        /// Type: System.String, Max. Length = 50, Nullable = True<br />
        /// </summary>
        [Column("MerchantID", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual String MerchantID
        {
            get { return Get<String>(_merchantID); }
            set 
            {
                Set<String>(ref _merchantID, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OrderDate]<br />
        /// Type: System.DateTime, Max. Length = 3, Nullable = True<br />
        /// </summary>
        [Column("OrderDate", TypeName = "date")]
        public virtual System.Nullable<DateTime> OrderDate
        {
            get { return Get<System.Nullable<DateTime>>(_orderDate); }
            set 
            {
                Set<System.Nullable<DateTime>>(ref _orderDate, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TransactionType]<br />
        /// Type: System.String, Max. Length = 50, Nullable = True<br />
        /// </summary>
        [Column("TransactionType", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual String TransactionType
        {
            get { return Get<String>(_transactionType); }
            set 
            {
                Set<String>(ref _transactionType, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OrderID]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("OrderID", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String OrderID
        {
            get { return Get<String>(_orderID); }
            set 
            {
                Set<String>(ref _orderID, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipmentDate]<br />
        /// Type: System.DateTime, Max. Length = 3, Nullable = True<br />
        /// </summary>
        [Column("ShipmentDate", TypeName = "date")]
        public virtual System.Nullable<DateTime> ShipmentDate
        {
            get { return Get<System.Nullable<DateTime>>(_shipmentDate); }
            set 
            {
                Set<System.Nullable<DateTime>>(ref _shipmentDate, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipmentID]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("ShipmentID", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String ShipmentID
        {
            get { return Get<String>(_shipmentID); }
            set 
            {
                Set<String>(ref _shipmentID, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TransactionID]<br />
        /// Type: System.String, Max. Length = 50, Nullable = True<br />
        /// </summary>
        [Column("TransactionID", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual String TransactionID
        {
            get { return Get<String>(_transactionID); }
            set 
            {
                Set<String>(ref _transactionID, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ASIN]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("ASIN", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String ASIN
        {
            get { return Get<String>(_aSIN); }
            set 
            {
                Set<String>(ref _aSIN, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SKU]<br />
        /// Type: System.String, Max. Length = 100, Nullable = True<br />
        /// </summary>
        [Column("SKU", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual String SKU
        {
            get { return Get<String>(_sKU); }
            set 
            {
                Set<String>(ref _sKU, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[Quantity]<br />
        /// Type: System.Int32, Max. Length = 4, Nullable = False<br />
        /// </summary>
        [Column("Quantity", TypeName = "int")]
        public virtual Int32 Quantity
        {
            get { return Get<Int32>(_quantity); }
            set 
            {
                Set<Int32>(ref _quantity, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TaxCalculationDate]<br />
        /// Type: System.DateTime, Max. Length = 3, Nullable = True<br />
        /// </summary>
        [Column("TaxCalculationDate", TypeName = "date")]
        public virtual System.Nullable<DateTime> TaxCalculationDate
        {
            get { return Get<System.Nullable<DateTime>>(_taxCalculationDate); }
            set 
            {
                Set<System.Nullable<DateTime>>(ref _taxCalculationDate, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TaxRate]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("TaxRate", TypeName = "decimal")]
        public virtual Decimal TaxRate
        {
            get { return Get<Decimal>(_taxRate); }
            set 
            {
                Set<Decimal>(ref _taxRate, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ProductTaxCode]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("ProductTaxCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String ProductTaxCode
        {
            get { return Get<String>(_productTaxCode); }
            set 
            {
                Set<String>(ref _productTaxCode, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[Currency]<br />
        /// Type: System.String, Max. Length = 10, Nullable = True<br />
        /// </summary>
        [Column("Currency", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual String Currency
        {
            get { return Get<String>(_currency); }
            set 
            {
                Set<String>(ref _currency, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TaxType]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("TaxType", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String TaxType
        {
            get { return Get<String>(_taxType); }
            set 
            {
                Set<String>(ref _taxType, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TaxCalculationReasonCode]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("TaxCalculationReasonCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String TaxCalculationReasonCode
        {
            get { return Get<String>(_taxCalculationReasonCode); }
            set 
            {
                Set<String>(ref _taxCalculationReasonCode, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TaxAddressRole]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("TaxAddressRole", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String TaxAddressRole
        {
            get { return Get<String>(_taxAddressRole); }
            set 
            {
                Set<String>(ref _taxAddressRole, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[JurisdictionLevel]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("JurisdictionLevel", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String JurisdictionLevel
        {
            get { return Get<String>(_jurisdictionLevel); }
            set 
            {
                Set<String>(ref _jurisdictionLevel, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[JurisdictionName]<br />
        /// Type: System.String, Max. Length = 80, Nullable = True<br />
        /// </summary>
        [Column("JurisdictionName", TypeName = "nvarchar")]
        [MaxLength(80)]
        public virtual String JurisdictionName
        {
            get { return Get<String>(_jurisdictionName); }
            set 
            {
                Set<String>(ref _jurisdictionName, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OURPRICETaxInclusiveSellingPrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("OURPRICETaxInclusiveSellingPrice", TypeName = "decimal")]
        public virtual Decimal OURPRICETaxInclusiveSellingPrice
        {
            get { return Get<Decimal>(_oURPRICETaxInclusiveSellingPrice); }
            set 
            {
                Set<Decimal>(ref _oURPRICETaxInclusiveSellingPrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OURPRICETaxAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("OURPRICETaxAmount", TypeName = "decimal")]
        public virtual Decimal OURPRICETaxAmount
        {
            get { return Get<Decimal>(_oURPRICETaxAmount); }
            set 
            {
                Set<Decimal>(ref _oURPRICETaxAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OURPRICETaxExclusiveSellingPrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("OURPRICETaxExclusiveSellingPrice", TypeName = "decimal")]
        public virtual Decimal OURPRICETaxExclusiveSellingPrice
        {
            get { return Get<Decimal>(_oURPRICETaxExclusiveSellingPrice); }
            set 
            {
                Set<Decimal>(ref _oURPRICETaxExclusiveSellingPrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OURPRICETaxInclusivePromoAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("OURPRICETaxInclusivePromoAmount", TypeName = "decimal")]
        public virtual Decimal OURPRICETaxInclusivePromoAmount
        {
            get { return Get<Decimal>(_oURPRICETaxInclusivePromoAmount); }
            set 
            {
                Set<Decimal>(ref _oURPRICETaxInclusivePromoAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OURPRICETaxAmountPromo]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("OURPRICETaxAmountPromo", TypeName = "decimal")]
        public virtual Decimal OURPRICETaxAmountPromo
        {
            get { return Get<Decimal>(_oURPRICETaxAmountPromo); }
            set 
            {
                Set<Decimal>(ref _oURPRICETaxAmountPromo, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OURPRICETaxExclusivePromoAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("OURPRICETaxExclusivePromoAmount", TypeName = "decimal")]
        public virtual Decimal OURPRICETaxExclusivePromoAmount
        {
            get { return Get<Decimal>(_oURPRICETaxExclusivePromoAmount); }
            set 
            {
                Set<Decimal>(ref _oURPRICETaxExclusivePromoAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SHIPPINGTaxInclusiveSellingPrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("SHIPPINGTaxInclusiveSellingPrice", TypeName = "decimal")]
        public virtual Decimal SHIPPINGTaxInclusiveSellingPrice
        {
            get { return Get<Decimal>(_sHIPPINGTaxInclusiveSellingPrice); }
            set 
            {
                Set<Decimal>(ref _sHIPPINGTaxInclusiveSellingPrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SHIPPINGTaxAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("SHIPPINGTaxAmount", TypeName = "decimal")]
        public virtual Decimal SHIPPINGTaxAmount
        {
            get { return Get<Decimal>(_sHIPPINGTaxAmount); }
            set 
            {
                Set<Decimal>(ref _sHIPPINGTaxAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SHIPPINGTaxExclusiveSellingPrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("SHIPPINGTaxExclusiveSellingPrice", TypeName = "decimal")]
        public virtual Decimal SHIPPINGTaxExclusiveSellingPrice
        {
            get { return Get<Decimal>(_sHIPPINGTaxExclusiveSellingPrice); }
            set 
            {
                Set<Decimal>(ref _sHIPPINGTaxExclusiveSellingPrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SHIPPINGTaxInclusivePromoAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("SHIPPINGTaxInclusivePromoAmount", TypeName = "decimal")]
        public virtual Decimal SHIPPINGTaxInclusivePromoAmount
        {
            get { return Get<Decimal>(_sHIPPINGTaxInclusivePromoAmount); }
            set 
            {
                Set<Decimal>(ref _sHIPPINGTaxInclusivePromoAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SHIPPINGTaxAmountPromo]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("SHIPPINGTaxAmountPromo", TypeName = "decimal")]
        public virtual Decimal SHIPPINGTaxAmountPromo
        {
            get { return Get<Decimal>(_sHIPPINGTaxAmountPromo); }
            set 
            {
                Set<Decimal>(ref _sHIPPINGTaxAmountPromo, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SHIPPINGTaxExclusivePromoAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("SHIPPINGTaxExclusivePromoAmount", TypeName = "decimal")]
        public virtual Decimal SHIPPINGTaxExclusivePromoAmount
        {
            get { return Get<Decimal>(_sHIPPINGTaxExclusivePromoAmount); }
            set 
            {
                Set<Decimal>(ref _sHIPPINGTaxExclusivePromoAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[GIFTWRAPTaxInclusiveSellingPrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("GIFTWRAPTaxInclusiveSellingPrice", TypeName = "decimal")]
        public virtual Decimal GIFTWRAPTaxInclusiveSellingPrice
        {
            get { return Get<Decimal>(_gIFTWRAPTaxInclusiveSellingPrice); }
            set 
            {
                Set<Decimal>(ref _gIFTWRAPTaxInclusiveSellingPrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[GIFTWRAPTaxAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("GIFTWRAPTaxAmount", TypeName = "decimal")]
        public virtual Decimal GIFTWRAPTaxAmount
        {
            get { return Get<Decimal>(_gIFTWRAPTaxAmount); }
            set 
            {
                Set<Decimal>(ref _gIFTWRAPTaxAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[GIFTWRAPTaxExclusiveSellingPrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("GIFTWRAPTaxExclusiveSellingPrice", TypeName = "decimal")]
        public virtual Decimal GIFTWRAPTaxExclusiveSellingPrice
        {
            get { return Get<Decimal>(_gIFTWRAPTaxExclusiveSellingPrice); }
            set 
            {
                Set<Decimal>(ref _gIFTWRAPTaxExclusiveSellingPrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[GIFTWRAPTaxInclusivePromoAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("GIFTWRAPTaxInclusivePromoAmount", TypeName = "decimal")]
        public virtual Decimal GIFTWRAPTaxInclusivePromoAmount
        {
            get { return Get<Decimal>(_gIFTWRAPTaxInclusivePromoAmount); }
            set 
            {
                Set<Decimal>(ref _gIFTWRAPTaxInclusivePromoAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[GIFTWRAPTaxAmountPromo]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("GIFTWRAPTaxAmountPromo", TypeName = "decimal")]
        public virtual Decimal GIFTWRAPTaxAmountPromo
        {
            get { return Get<Decimal>(_gIFTWRAPTaxAmountPromo); }
            set 
            {
                Set<Decimal>(ref _gIFTWRAPTaxAmountPromo, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[GIFTWRAPTaxExclusivePromoAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("GIFTWRAPTaxExclusivePromoAmount", TypeName = "decimal")]
        public virtual Decimal GIFTWRAPTaxExclusivePromoAmount
        {
            get { return Get<Decimal>(_gIFTWRAPTaxExclusivePromoAmount); }
            set 
            {
                Set<Decimal>(ref _gIFTWRAPTaxExclusivePromoAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SellerTaxRegistration]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("SellerTaxRegistration", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String SellerTaxRegistration
        {
            get { return Get<String>(_sellerTaxRegistration); }
            set 
            {
                Set<String>(ref _sellerTaxRegistration, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SellerTaxRegistrationJurisdiction]<br />
        /// Type: System.String, Max. Length = 20, Nullable = True<br />
        /// </summary>
        [Column("SellerTaxRegistrationJurisdiction", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual String SellerTaxRegistrationJurisdiction
        {
            get { return Get<String>(_sellerTaxRegistrationJurisdiction); }
            set 
            {
                Set<String>(ref _sellerTaxRegistrationJurisdiction, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[BuyerTaxRegistration]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("BuyerTaxRegistration", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String BuyerTaxRegistration
        {
            get { return Get<String>(_buyerTaxRegistration); }
            set 
            {
                Set<String>(ref _buyerTaxRegistration, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[BuyerTaxRegistrationJurisdiction]<br />
        /// Type: System.String, Max. Length = 20, Nullable = True<br />
        /// </summary>
        [Column("BuyerTaxRegistrationJurisdiction", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual String BuyerTaxRegistrationJurisdiction
        {
            get { return Get<String>(_buyerTaxRegistrationJurisdiction); }
            set 
            {
                Set<String>(ref _buyerTaxRegistrationJurisdiction, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[InvoiceLevelCurrencyCode]<br />
        /// Type: System.String, Max. Length = 20, Nullable = True<br />
        /// </summary>
        [Column("InvoiceLevelCurrencyCode", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual String InvoiceLevelCurrencyCode
        {
            get { return Get<String>(_invoiceLevelCurrencyCode); }
            set 
            {
                Set<String>(ref _invoiceLevelCurrencyCode, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[InvoiceLevelExchangeRate]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("InvoiceLevelExchangeRate", TypeName = "decimal")]
        public virtual Decimal InvoiceLevelExchangeRate
        {
            get { return Get<Decimal>(_invoiceLevelExchangeRate); }
            set 
            {
                Set<Decimal>(ref _invoiceLevelExchangeRate, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[InvoiceLevelExchangeRateDate]<br />
        /// Type: System.DateTime, Max. Length = 3, Nullable = True<br />
        /// </summary>
        [Column("InvoiceLevelExchangeRateDate", TypeName = "date")]
        public virtual System.Nullable<DateTime> InvoiceLevelExchangeRateDate
        {
            get { return Get<System.Nullable<DateTime>>(_invoiceLevelExchangeRateDate); }
            set 
            {
                Set<System.Nullable<DateTime>>(ref _invoiceLevelExchangeRateDate, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ConvertedTaxAmount]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = False<br />
        /// </summary>
        [Column("ConvertedTaxAmount", TypeName = "decimal")]
        public virtual Decimal ConvertedTaxAmount
        {
            get { return Get<Decimal>(_convertedTaxAmount); }
            set 
            {
                Set<Decimal>(ref _convertedTaxAmount, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[VATInvoiceNumber]<br />
        /// Type: System.String, Max. Length = 100, Nullable = True<br />
        /// </summary>
        [Column("VATInvoiceNumber", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual String VATInvoiceNumber
        {
            get { return Get<String>(_vATInvoiceNumber); }
            set 
            {
                Set<String>(ref _vATInvoiceNumber, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[InvoiceUrl]<br />
        /// Type: System.String, Max. Length = 500, Nullable = True<br />
        /// </summary>
        [Column("InvoiceUrl", TypeName = "nvarchar")]
        [MaxLength(500)]
        public virtual String InvoiceUrl
        {
            get { return Get<String>(_invoiceUrl); }
            set 
            {
                Set<String>(ref _invoiceUrl, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ExportOutsideEU]<br />
        /// Type: System.String, Max. Length = 20, Nullable = True<br />
        /// </summary>
        [Column("ExportOutsideEU", TypeName = "nvarchar")]
        [MaxLength(20)]
        public virtual String ExportOutsideEU
        {
            get { return Get<String>(_exportOutsideEU); }
            set 
            {
                Set<String>(ref _exportOutsideEU, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipFromCity]<br />
        /// Type: System.String, Max. Length = 300, Nullable = True<br />
        /// </summary>
        [Column("ShipFromCity", TypeName = "nvarchar")]
        [MaxLength(300)]
        public virtual String ShipFromCity
        {
            get { return Get<String>(_shipFromCity); }
            set 
            {
                Set<String>(ref _shipFromCity, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipFromState]<br />
        /// Type: System.String, Max. Length = 100, Nullable = True<br />
        /// </summary>
        [Column("ShipFromState", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual String ShipFromState
        {
            get { return Get<String>(_shipFromState); }
            set 
            {
                Set<String>(ref _shipFromState, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipFromCountry]<br />
        /// Type: System.String, Max. Length = 10, Nullable = True<br />
        /// </summary>
        [Column("ShipFromCountry", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual String ShipFromCountry
        {
            get { return Get<String>(_shipFromCountry); }
            set 
            {
                Set<String>(ref _shipFromCountry, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipFromPostalCode]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("ShipFromPostalCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String ShipFromPostalCode
        {
            get { return Get<String>(_shipFromPostalCode); }
            set 
            {
                Set<String>(ref _shipFromPostalCode, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipFromTaxLocationCode]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("ShipFromTaxLocationCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String ShipFromTaxLocationCode
        {
            get { return Get<String>(_shipFromTaxLocationCode); }
            set 
            {
                Set<String>(ref _shipFromTaxLocationCode, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipToCity]<br />
        /// Type: System.String, Max. Length = 300, Nullable = True<br />
        /// </summary>
        [Column("ShipToCity", TypeName = "nvarchar")]
        [MaxLength(300)]
        public virtual String ShipToCity
        {
            get { return Get<String>(_shipToCity); }
            set 
            {
                Set<String>(ref _shipToCity, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipToState]<br />
        /// Type: System.String, Max. Length = 100, Nullable = True<br />
        /// </summary>
        [Column("ShipToState", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual String ShipToState
        {
            get { return Get<String>(_shipToState); }
            set 
            {
                Set<String>(ref _shipToState, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipToCountry]<br />
        /// Type: System.String, Max. Length = 10, Nullable = True<br />
        /// </summary>
        [Column("ShipToCountry", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual String ShipToCountry
        {
            get { return Get<String>(_shipToCountry); }
            set 
            {
                Set<String>(ref _shipToCountry, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipToPostalCode]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("ShipToPostalCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String ShipToPostalCode
        {
            get { return Get<String>(_shipToPostalCode); }
            set 
            {
                Set<String>(ref _shipToPostalCode, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ShipToLocationCode]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("ShipToLocationCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String ShipToLocationCode
        {
            get { return Get<String>(_shipToLocationCode); }
            set 
            {
                Set<String>(ref _shipToLocationCode, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[ReturnFcCountry]<br />
        /// Type: System.String, Max. Length = 10, Nullable = True<br />
        /// </summary>
        [Column("ReturnFcCountry", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual String ReturnFcCountry
        {
            get { return Get<String>(_returnFcCountry); }
            set 
            {
                Set<String>(ref _returnFcCountry, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TaxReportingScheme]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("TaxReportingScheme", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String TaxReportingScheme
        {
            get { return Get<String>(_taxReportingScheme); }
            set 
            {
                Set<String>(ref _taxReportingScheme, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[IsInvoiceCorrected]<br />
        /// Type: System.Boolean, Max. Length = 1, Nullable = False<br />
        /// </summary>
        [Column("IsInvoiceCorrected", TypeName = "bit")]
        public virtual Boolean IsInvoiceCorrected
        {
            get { return Get<Boolean>(_isInvoiceCorrected); }
            set 
            {
                Set<Boolean>(ref _isInvoiceCorrected, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[OriginalVATInvoiceNumber]<br />
        /// Type: System.String, Max. Length = 100, Nullable = True<br />
        /// </summary>
        [Column("OriginalVATInvoiceNumber", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual String OriginalVATInvoiceNumber
        {
            get { return Get<String>(_originalVATInvoiceNumber); }
            set 
            {
                Set<String>(ref _originalVATInvoiceNumber, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[InvoiceCorrectionDetails]<br />
        /// Type: System.String, Max. Length = 1073741824, Nullable = True<br />
        /// </summary>
        [Column("InvoiceCorrectionDetails", TypeName = "nvarchar")]
        public virtual String InvoiceCorrectionDetails
        {
            get { return Get<String>(_invoiceCorrectionDetails); }
            set 
            {
                Set<String>(ref _invoiceCorrectionDetails, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SDIInvoiceDeliveryStatus]<br />
        /// Type: System.String, Max. Length = 100, Nullable = True<br />
        /// </summary>
        [Column("SDIInvoiceDeliveryStatus", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual String SDIInvoiceDeliveryStatus
        {
            get { return Get<String>(_sDIInvoiceDeliveryStatus); }
            set 
            {
                Set<String>(ref _sDIInvoiceDeliveryStatus, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SDIInvoiceErrorCode]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("SDIInvoiceErrorCode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String SDIInvoiceErrorCode
        {
            get { return Get<String>(_sDIInvoiceErrorCode); }
            set 
            {
                Set<String>(ref _sDIInvoiceErrorCode, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SDIInvoiceErrorDescription]<br />
        /// Type: System.String, Max. Length = 1073741824, Nullable = True<br />
        /// </summary>
        [Column("SDIInvoiceErrorDescription", TypeName = "nvarchar")]
        public virtual String SDIInvoiceErrorDescription
        {
            get { return Get<String>(_sDIInvoiceErrorDescription); }
            set 
            {
                Set<String>(ref _sDIInvoiceErrorDescription, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[SDIInvoiceStatusLastUpdatedDate]<br />
        /// Type: System.DateTime, Max. Length = 3, Nullable = True<br />
        /// </summary>
        [Column("SDIInvoiceStatusLastUpdatedDate", TypeName = "date")]
        public virtual System.Nullable<DateTime> SDIInvoiceStatusLastUpdatedDate
        {
            get { return Get<System.Nullable<DateTime>>(_sDIInvoiceStatusLastUpdatedDate); }
            set 
            {
                Set<System.Nullable<DateTime>>(ref _sDIInvoiceStatusLastUpdatedDate, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[TaxCollectionResponsibility]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("TaxCollectionResponsibility", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String TaxCollectionResponsibility
        {
            get { return Get<String>(_taxCollectionResponsibility); }
            set 
            {
                Set<String>(ref _taxCollectionResponsibility, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[BuyerTaxRegistrationType]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("BuyerTaxRegistrationType", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String BuyerTaxRegistrationType
        {
            get { return Get<String>(_buyerTaxRegistrationType); }
            set 
            {
                Set<String>(ref _buyerTaxRegistrationType, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[BuyerEInvoiceAccountId]<br />
        /// Type: System.String, Max. Length = 30, Nullable = True<br />
        /// </summary>
        [Column("BuyerEInvoiceAccountId", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual String BuyerEInvoiceAccountId
        {
            get { return Get<String>(_buyerEInvoiceAccountId); }
            set 
            {
                Set<String>(ref _buyerEInvoiceAccountId, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[IsAmazonInvoiced]<br />
        /// Type: System.Boolean, Max. Length = 1, Nullable = False<br />
        /// </summary>
        [Column("IsAmazonInvoiced", TypeName = "bit")]
        public virtual Boolean IsAmazonInvoiced
        {
            get { return Get<Boolean>(_isAmazonInvoiced); }
            set 
            {
                Set<Boolean>(ref _isAmazonInvoiced, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[EInvoiceUrl]<br />
        /// Type: System.String, Max. Length = 500, Nullable = True<br />
        /// </summary>
        [Column("EInvoiceUrl", TypeName = "nvarchar")]
        [MaxLength(500)]
        public virtual String EInvoiceUrl
        {
            get { return Get<String>(_eInvoiceUrl); }
            set 
            {
                Set<String>(ref _eInvoiceUrl, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[dErstelltUtc]<br />
        /// Type: System.DateTime, Max. Length = 8, Nullable = False<br />
        /// </summary>
        [Column("dErstelltUtc", TypeName = "datetime2")]
        public virtual DateTime ErstelltUtc
        {
            get { return Get<DateTime>(_erstelltUtc); }
            set 
            {
                Set<DateTime>(ref _erstelltUtc, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[dAktualisiertUtc]<br />
        /// Type: System.DateTime, Max. Length = 8, Nullable = False<br />
        /// </summary>
        [Column("dAktualisiertUtc", TypeName = "datetime2")]
        public virtual DateTime AktualisiertUtc
        {
            get { return Get<DateTime>(_aktualisiertUtc); }
            set 
            {
                Set<DateTime>(ref _aktualisiertUtc, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[dStatusAktualisiertUtc]<br />
        /// Type: System.DateTime, Max. Length = 8, Nullable = True<br />
        /// </summary>
        [Column("dStatusAktualisiertUtc", TypeName = "datetime2")]
        public virtual System.Nullable<DateTime> StatusAktualisiertUtc
        {
            get { return Get<System.Nullable<DateTime>>(_statusAktualisiertUtc); }
            set 
            {
                Set<System.Nullable<DateTime>>(ref _statusAktualisiertUtc, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[dVerarbeitetUtc]<br />
        /// Type: System.DateTime, Max. Length = 8, Nullable = True<br />
        /// </summary>
        [Column("dVerarbeitetUtc", TypeName = "datetime2")]
        public virtual System.Nullable<DateTime> VerarbeitetUtc
        {
            get { return Get<System.Nullable<DateTime>>(_verarbeitetUtc); }
            set 
            {
                Set<System.Nullable<DateTime>>(ref _verarbeitetUtc, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[cDocumentType]<br />
        /// Type: System.String, Max. Length = 17, Nullable = True<br />
        /// </summary>
        [Column("cDocumentType", TypeName = "varchar")]
        [MaxLength(17)]
        public virtual String DocumentType
        {
            get { return Get<String>(_documentType); }
            set 
            {
                Set<String>(ref _documentType, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[fTaxInclusivePrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = True<br />
        /// </summary>
        [Column("fTaxInclusivePrice", TypeName = "decimal")]
        public virtual System.Nullable<Decimal> TaxInclusivePrice
        {
            get { return Get<System.Nullable<Decimal>>(_taxInclusivePrice); }
            set 
            {
                Set<System.Nullable<Decimal>>(ref _taxInclusivePrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[fTaxExclusivePrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = True<br />
        /// </summary>
        [Column("fTaxExclusivePrice", TypeName = "decimal")]
        public virtual System.Nullable<Decimal> TaxExclusivePrice
        {
            get { return Get<System.Nullable<Decimal>>(_taxExclusivePrice); }
            set 
            {
                Set<System.Nullable<Decimal>>(ref _taxExclusivePrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[fShippingTaxInclusivePrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = True<br />
        /// </summary>
        [Column("fShippingTaxInclusivePrice", TypeName = "decimal")]
        public virtual System.Nullable<Decimal> ShippingTaxInclusivePrice
        {
            get { return Get<System.Nullable<Decimal>>(_shippingTaxInclusivePrice); }
            set 
            {
                Set<System.Nullable<Decimal>>(ref _shippingTaxInclusivePrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[fShippingTaxExclusivePrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = True<br />
        /// </summary>
        [Column("fShippingTaxExclusivePrice", TypeName = "decimal")]
        public virtual System.Nullable<Decimal> ShippingTaxExclusivePrice
        {
            get { return Get<System.Nullable<Decimal>>(_shippingTaxExclusivePrice); }
            set 
            {
                Set<System.Nullable<Decimal>>(ref _shippingTaxExclusivePrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[fGiftwrapTaxInclusivePrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = True<br />
        /// </summary>
        [Column("fGiftwrapTaxInclusivePrice", TypeName = "decimal")]
        public virtual System.Nullable<Decimal> GiftwrapTaxInclusivePrice
        {
            get { return Get<System.Nullable<Decimal>>(_giftwrapTaxInclusivePrice); }
            set 
            {
                Set<System.Nullable<Decimal>>(ref _giftwrapTaxInclusivePrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[fGiftwrapTaxExclusivePrice]<br />
        /// Type: System.Decimal, Max. Length = 5, Nullable = True<br />
        /// </summary>
        [Column("fGiftwrapTaxExclusivePrice", TypeName = "decimal")]
        public virtual System.Nullable<Decimal> GiftwrapTaxExclusivePrice
        {
            get { return Get<System.Nullable<Decimal>>(_giftwrapTaxExclusivePrice); }
            set 
            {
                Set<System.Nullable<Decimal>>(ref _giftwrapTaxExclusivePrice, value);
            }
        }

        /// <summary>
        /// Database column: [dbo].[Amazon].[lvVcsBuchungsPositionen].[cIdentifier]<br />
        /// Type: System.String, Max. Length = 100, Nullable = True<br />
        /// </summary>
        [Column("cIdentifier", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual String Identifier
        {
            get { return Get<String>(_identifier); }
            set 
            {
                Set<String>(ref _identifier, value);
            }
        }
        #endregion

        #region EntityBase        
        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var cloned = (item as LvVcsBuchungsPositionenEntityBase);
                if (cloned != null && cloned is LvVcsBuchungsPositionenEntityBase)
                {
                    CopyTo(cloned);
                }
            }
        }

        /// <summary>
        /// Copies all properties values from this instance to a target instance.
        /// </summary>
        /// <param name="entity">Target instance.</param>
        protected virtual void CopyTo(LvVcsBuchungsPositionenEntityBase entity)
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
            entity._documentType = this._documentType;
            entity._taxInclusivePrice = this._taxInclusivePrice;
            entity._taxExclusivePrice = this._taxExclusivePrice;
            entity._shippingTaxInclusivePrice = this._shippingTaxInclusivePrice;
            entity._shippingTaxExclusivePrice = this._shippingTaxExclusivePrice;
            entity._giftwrapTaxInclusivePrice = this._giftwrapTaxInclusivePrice;
            entity._giftwrapTaxExclusivePrice = this._giftwrapTaxExclusivePrice;
            entity._identifier = this._identifier;
        }
        #endregion
    }
}
