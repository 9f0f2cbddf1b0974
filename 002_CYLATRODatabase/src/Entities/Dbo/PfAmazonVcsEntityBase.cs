#pragma warning disable RCS1194

namespace CYLATRO.Database.Entities.Dbo {
	using System;
	using System.Diagnostics;

	using CYLATRO.Database;
	using CYLATRO.Database.Structure;
	using CYLATRO.Database.Services;

	using CYLATRO.Domain.Base;
	

	using System.CodeDom.Compiler;

	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;

	/// <summary>
	/// The Table attribute binds the class to the table pf_amazon_vcs in schema dbo. GeneratedCode
	/// marks the type as tool output. DebuggerNonUserCode makes the debugger step over these
	/// accessors while Just My Code is on, so breakpoints must go inside Get or Set in EntityBase
	/// instead.
	/// </summary>
	[Table("pf_amazon_vcs", Schema="dbo"), GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class PfAmazonVcsEntityBase : EntityBase { 
	
	/// <summary>
	/// Backing fields hold the raw column values. Derived classes and CopyTo can reach them, but
	/// outside code must use the properties so that access goes through Get and Set. Adding a
	/// column needs a field here, a property below and a line in the typed CopyTo.
	/// </summary>
	protected long _messageIdId;
	/// <summary>
	/// Non-nullable value fields such as this one start at their type's default (0 or false) until
	/// something assigns them. An unset row therefore saves 0 rather than NULL.
	/// </summary>
	protected int _userId;
	protected string _marketplaceID;
	protected string _merchantID;
	/// <summary>
	/// Nullable DateTime fields can hold a missing date as null. This differs from the non-nullable
	/// timestamps further down, which start at DateTime.MinValue.
	/// </summary>
	protected DateTime? _orderDate;
	protected string _transactionType;
	protected string _orderID;
	protected DateTime? _shipmentDate;
	protected string _shipmentID;
	protected string _transactionID;
	protected string _aSIN;
	protected string _sKU;
	/// <summary>
	/// Stored as int? so that a missing quantity stays null and is not confused with a real
	/// quantity of 0.
	/// </summary>
	protected int? _quantity;
	protected DateTime? _taxCalculationDate;
	/// <summary>
	/// Rates and amounts are decimal?, so exact decimal arithmetic is kept and an absent value is
	/// distinct from 0m.
	/// </summary>
	protected decimal? _taxRate;
	protected string _productTaxCode;
	protected string _currency;
	protected string _taxType;
	protected string _taxCalculationReasonCode;
	protected string _taxAddressRole;
	protected string _jurisdictionLevel;
	protected string _jurisdictionName;
	/// <summary>
	/// Each charge group has six independent nullable amounts: inclusive, tax and exclusive, each
	/// for the selling price and the promo. The groups are the OUR_PRICE, SHIPPING and GIFTWRAP
	/// columns. Nothing in this class checks that, for example, inclusive equals exclusive plus
	/// tax.
	/// </summary>
	protected decimal? _oURPRICETaxInclusiveSellingPrice;
	protected decimal? _oURPRICETaxAmount;
	protected decimal? _oURPRICETaxExclusiveSellingPrice;
	protected decimal? _oURPRICETaxInclusivePromoAmount;
	protected decimal? _oURPRICETaxAmountPromo;
	protected decimal? _oURPRICETaxExclusivePromoAmount;
	protected decimal? _sHIPPINGTaxInclusiveSellingPrice;
	protected decimal? _sHIPPINGTaxAmount;
	protected decimal? _sHIPPINGTaxExclusiveSellingPrice;
	protected decimal? _sHIPPINGTaxInclusivePromoAmount;
	protected decimal? _sHIPPINGTaxAmountPromo;
	protected decimal? _sHIPPINGTaxExclusivePromoAmount;
	protected decimal? _gIFTWRAPTaxInclusiveSellingPrice;
	protected decimal? _gIFTWRAPTaxAmount;
	protected decimal? _gIFTWRAPTaxExclusiveSellingPrice;
	protected decimal? _gIFTWRAPTaxInclusivePromoAmount;
	protected decimal? _gIFTWRAPTaxAmountPromo;
	protected decimal? _gIFTWRAPTaxExclusivePromoAmount;
	protected string _sellerTaxRegistration;
	protected string _sellerTaxRegistrationJurisdiction;
	protected string _buyerTaxRegistration;
	protected string _buyerTaxRegistrationJurisdiction;
	protected string _invoiceLevelCurrencyCode;
	protected decimal? _invoiceLevelExchangeRate;
	protected DateTime? _invoiceLevelExchangeRateDate;
	protected decimal? _convertedTaxAmount;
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
	/// <summary>
	/// Plain bool fields map to bit columns and cannot represent NULL. A fresh instance has false
	/// here until it is set.
	/// </summary>
	protected bool _isInvoiceCorrected;
	protected string _originalVATInvoiceNumber;
	protected string _invoiceCorrectionDetails;
	protected string _sDIInvoiceDeliveryStatus;
	protected string _sDIInvoiceErrorCode;
	protected string _sDIInvoiceErrorDescription;
	protected DateTime? _sDIInvoiceStatusLastUpdatedDate;
	protected string _taxCollectionResponsibility;
	/// <summary>
	/// These two flags and the timestamps below are kept separately from the imported data columns.
	/// Nothing in this class links them, so any rule tying Processed to ProcessedAtUtc must be kept
	/// by the callers.
	/// </summary>
	protected bool _inProgress;
	protected bool _processed;
	/// <summary>
	/// Non-nullable int, so an unassigned value is 0, while ArtikelId and AmazonBestellungPosId use
	/// int? and can be null.
	/// </summary>
	protected int _rechnungId;
	protected int _gutschriftId;
	protected int? _artikelId;
	/// <summary>
	/// Starts at DateTime.MinValue. SQL Server's datetime type only accepts dates from the year
	/// 1753 onward, so this field, like _updatedAtUtc, must be given a real value before the row is
	/// written.
	/// </summary>
	protected DateTime _createdAtUtc;
	protected DateTime _updatedAtUtc;
	protected DateTime? _statusUpdatedAtUtc;
	protected DateTime? _processedAtUtc;
	protected string _buyerTaxRegistrationType;
	protected string _buyerEInvoiceAccountId;
	protected bool _isAmazonInvoiced;
	protected string _eInvoiceUrl;
	protected int? _amazonBestellungPosId;
	/// <summary>
	/// MessageIdId is the primary key, mapped to the bigint column kMessageId.
	/// DatabaseGeneratedOption.None means the database does not create the value, so the caller
	/// must assign a unique key before inserting. Two new rows both left at 0 would collide on the
	/// key.
	/// </summary>
	[Column("kMessageId", TypeName="bigint"), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public virtual long MessageIdId { 
		// Reads go through EntityBase.Get with the current field value, and whatever Get returns
		// is what callers see.
		get {
			return Get(_messageIdId);
		}
		set {
			// Writes pass the field by ref to EntityBase.Set, which is responsible for storing the
			// value. Assigning the field directly would skip whatever Set does.
			Set(ref _messageIdId, value);
			}
		}
	/// <summary>
	/// Named column kUser, of SQL type int. Because the property is non-nullable, an entity that
	/// never sets it carries 0.
	/// </summary>
	[Column("kUser", TypeName="int")]
	public virtual int UserId { 
		get {
			return Get(_userId);
		}
		set {
			Set(ref _userId, value);
			}
		}
	/// <summary>
	/// MaxLength(20) declares the width of the nvarchar column for Entity Framework validation and
	/// mapping. A marketplace ID longer than 20 characters does not fit the declared column.
	/// </summary>
	[Column("MarketplaceID", TypeName="nvarchar"), MaxLength(20)]
	public virtual string MarketplaceID { 
		get {
			return Get(_marketplaceID);
		}
		set {
			Set(ref _marketplaceID, value);
			}
		}
	[Column("MerchantID", TypeName="nvarchar"), MaxLength(50)]
	public virtual string MerchantID { 
		get {
			return Get(_merchantID);
		}
		set {
			Set(ref _merchantID, value);
			}
		}
	/// <summary>
	/// datetime columns store times rounded to about 3.33 ms, so a value read back can differ
	/// slightly from the DateTime that was assigned.
	/// </summary>
	[Column("OrderDate", TypeName="datetime")]
	public virtual DateTime? OrderDate { 
		get {
			return Get(_orderDate);
		}
		set {
			Set(ref _orderDate, value);
			}
		}
	[Column("TransactionType", TypeName="nvarchar"), MaxLength(50)]
	public virtual string TransactionType { 
		get {
			return Get(_transactionType);
		}
		set {
			Set(ref _transactionType, value);
			}
		}
	[Column("OrderID", TypeName="nvarchar"), MaxLength(30)]
	public virtual string OrderID { 
		get {
			return Get(_orderID);
		}
		set {
			Set(ref _orderID, value);
			}
		}
	[Column("ShipmentDate", TypeName="datetime")]
	public virtual DateTime? ShipmentDate { 
		get {
			return Get(_shipmentDate);
		}
		set {
			Set(ref _shipmentDate, value);
			}
		}
	[Column("ShipmentID", TypeName="nvarchar"), MaxLength(30)]
	public virtual string ShipmentID { 
		get {
			return Get(_shipmentID);
		}
		set {
			Set(ref _shipmentID, value);
			}
		}
	[Column("TransactionID", TypeName="nvarchar"), MaxLength(30)]
	public virtual string TransactionID { 
		get {
			return Get(_transactionID);
		}
		set {
			Set(ref _transactionID, value);
			}
		}
	[Column("ASIN", TypeName="nvarchar"), MaxLength(30)]
	public virtual string ASIN { 
		get {
			return Get(_aSIN);
		}
		set {
			Set(ref _aSIN, value);
			}
		}
	[Column("SKU", TypeName="nvarchar"), MaxLength(100)]
	public virtual string SKU { 
		get {
			return Get(_sKU);
		}
		set {
			Set(ref _sKU, value);
			}
		}
	/// <summary>
	/// A null Quantity is written as SQL NULL, and reading NULL gives null back rather than 0.
	/// </summary>
	[Column("Quantity", TypeName="int")]
	public virtual int? Quantity { 
		get {
			return Get(_quantity);
		}
		set {
			Set(ref _quantity, value);
			}
		}
	[Column("TaxCalculationDate", TypeName="datetime")]
	public virtual DateTime? TaxCalculationDate { 
		get {
			return Get(_taxCalculationDate);
		}
		set {
			Set(ref _taxCalculationDate, value);
			}
		}
	/// <summary>
	/// The Column attribute gives only the type name decimal. Precision and scale are therefore
	/// those of the column as it exists in the database.
	/// </summary>
	[Column("TaxRate", TypeName="decimal")]
	public virtual decimal? TaxRate { 
		get {
			return Get(_taxRate);
		}
		set {
			Set(ref _taxRate, value);
			}
		}
	[Column("ProductTaxCode", TypeName="nvarchar"), MaxLength(30)]
	public virtual string ProductTaxCode { 
		get {
			return Get(_productTaxCode);
		}
		set {
			Set(ref _productTaxCode, value);
			}
		}
	[Column("Currency", TypeName="nvarchar"), MaxLength(10)]
	public virtual string Currency { 
		get {
			return Get(_currency);
		}
		set {
			Set(ref _currency, value);
			}
		}
	[Column("TaxType", TypeName="nvarchar"), MaxLength(30)]
	public virtual string TaxType { 
		get {
			return Get(_taxType);
		}
		set {
			Set(ref _taxType, value);
			}
		}
	[Column("TaxCalculationReasonCode", TypeName="nvarchar"), MaxLength(30)]
	public virtual string TaxCalculationReasonCode { 
		get {
			return Get(_taxCalculationReasonCode);
		}
		set {
			Set(ref _taxCalculationReasonCode, value);
			}
		}
	[Column("TaxAddressRole", TypeName="nvarchar"), MaxLength(30)]
	public virtual string TaxAddressRole { 
		get {
			return Get(_taxAddressRole);
		}
		set {
			Set(ref _taxAddressRole, value);
			}
		}
	[Column("JurisdictionLevel", TypeName="nvarchar"), MaxLength(30)]
	public virtual string JurisdictionLevel { 
		get {
			return Get(_jurisdictionLevel);
		}
		set {
			Set(ref _jurisdictionLevel, value);
			}
		}
	[Column("JurisdictionName", TypeName="nvarchar"), MaxLength(80)]
	public virtual string JurisdictionName { 
		get {
			return Get(_jurisdictionName);
		}
		set {
			Set(ref _jurisdictionName, value);
			}
		}
	/// <summary>
	/// The property drops the underscore, but the Column attribute keeps the real column name
	/// OUR_PRICETaxInclusiveSellingPrice. Renaming the property does not change the mapping unless
	/// this string changes too.
	/// </summary>
	[Column("OUR_PRICETaxInclusiveSellingPrice", TypeName="decimal")]
	public virtual decimal? OURPRICETaxInclusiveSellingPrice { 
		get {
			return Get(_oURPRICETaxInclusiveSellingPrice);
		}
		set {
			Set(ref _oURPRICETaxInclusiveSellingPrice, value);
			}
		}
	[Column("OUR_PRICETaxAmount", TypeName="decimal")]
	public virtual decimal? OURPRICETaxAmount { 
		get {
			return Get(_oURPRICETaxAmount);
		}
		set {
			Set(ref _oURPRICETaxAmount, value);
			}
		}
	[Column("OUR_PRICETaxExclusiveSellingPrice", TypeName="decimal")]
	public virtual decimal? OURPRICETaxExclusiveSellingPrice { 
		get {
			return Get(_oURPRICETaxExclusiveSellingPrice);
		}
		set {
			Set(ref _oURPRICETaxExclusiveSellingPrice, value);
			}
		}
	[Column("OUR_PRICETaxInclusivePromoAmount", TypeName="decimal")]
	public virtual decimal? OURPRICETaxInclusivePromoAmount { 
		get {
			return Get(_oURPRICETaxInclusivePromoAmount);
		}
		set {
			Set(ref _oURPRICETaxInclusivePromoAmount, value);
			}
		}
	[Column("OUR_PRICETaxAmountPromo", TypeName="decimal")]
	public virtual decimal? OURPRICETaxAmountPromo { 
		get {
			return Get(_oURPRICETaxAmountPromo);
		}
		set {
			Set(ref _oURPRICETaxAmountPromo, value);
			}
		}
	[Column("OUR_PRICETaxExclusivePromoAmount", TypeName="decimal")]
	public virtual decimal? OURPRICETaxExclusivePromoAmount { 
		get {
			return Get(_oURPRICETaxExclusivePromoAmount);
		}
		set {
			Set(ref _oURPRICETaxExclusivePromoAmount, value);
			}
		}
	[Column("SHIPPINGTaxInclusiveSellingPrice", TypeName="decimal")]
	public virtual decimal? SHIPPINGTaxInclusiveSellingPrice { 
		get {
			return Get(_sHIPPINGTaxInclusiveSellingPrice);
		}
		set {
			Set(ref _sHIPPINGTaxInclusiveSellingPrice, value);
			}
		}
	[Column("SHIPPINGTaxAmount", TypeName="decimal")]
	public virtual decimal? SHIPPINGTaxAmount { 
		get {
			return Get(_sHIPPINGTaxAmount);
		}
		set {
			Set(ref _sHIPPINGTaxAmount, value);
			}
		}
	[Column("SHIPPINGTaxExclusiveSellingPrice", TypeName="decimal")]
	public virtual decimal? SHIPPINGTaxExclusiveSellingPrice { 
		get {
			return Get(_sHIPPINGTaxExclusiveSellingPrice);
		}
		set {
			Set(ref _sHIPPINGTaxExclusiveSellingPrice, value);
			}
		}
	[Column("SHIPPINGTaxInclusivePromoAmount", TypeName="decimal")]
	public virtual decimal? SHIPPINGTaxInclusivePromoAmount { 
		get {
			return Get(_sHIPPINGTaxInclusivePromoAmount);
		}
		set {
			Set(ref _sHIPPINGTaxInclusivePromoAmount, value);
			}
		}
	[Column("SHIPPINGTaxAmountPromo", TypeName="decimal")]
	public virtual decimal? SHIPPINGTaxAmountPromo { 
		get {
			return Get(_sHIPPINGTaxAmountPromo);
		}
		set {
			Set(ref _sHIPPINGTaxAmountPromo, value);
			}
		}
	[Column("SHIPPINGTaxExclusivePromoAmount", TypeName="decimal")]
	public virtual decimal? SHIPPINGTaxExclusivePromoAmount { 
		get {
			return Get(_sHIPPINGTaxExclusivePromoAmount);
		}
		set {
			Set(ref _sHIPPINGTaxExclusivePromoAmount, value);
			}
		}
	[Column("GIFTWRAPTaxInclusiveSellingPrice", TypeName="decimal")]
	public virtual decimal? GIFTWRAPTaxInclusiveSellingPrice { 
		get {
			return Get(_gIFTWRAPTaxInclusiveSellingPrice);
		}
		set {
			Set(ref _gIFTWRAPTaxInclusiveSellingPrice, value);
			}
		}
	[Column("GIFTWRAPTaxAmount", TypeName="decimal")]
	public virtual decimal? GIFTWRAPTaxAmount { 
		get {
			return Get(_gIFTWRAPTaxAmount);
		}
		set {
			Set(ref _gIFTWRAPTaxAmount, value);
			}
		}
	[Column("GIFTWRAPTaxExclusiveSellingPrice", TypeName="decimal")]
	public virtual decimal? GIFTWRAPTaxExclusiveSellingPrice { 
		get {
			return Get(_gIFTWRAPTaxExclusiveSellingPrice);
		}
		set {
			Set(ref _gIFTWRAPTaxExclusiveSellingPrice, value);
			}
		}
	[Column("GIFTWRAPTaxInclusivePromoAmount", TypeName="decimal")]
	public virtual decimal? GIFTWRAPTaxInclusivePromoAmount { 
		get {
			return Get(_gIFTWRAPTaxInclusivePromoAmount);
		}
		set {
			Set(ref _gIFTWRAPTaxInclusivePromoAmount, value);
			}
		}
	[Column("GIFTWRAPTaxAmountPromo", TypeName="decimal")]
	public virtual decimal? GIFTWRAPTaxAmountPromo { 
		get {
			return Get(_gIFTWRAPTaxAmountPromo);
		}
		set {
			Set(ref _gIFTWRAPTaxAmountPromo, value);
			}
		}
	[Column("GIFTWRAPTaxExclusivePromoAmount", TypeName="decimal")]
	public virtual decimal? GIFTWRAPTaxExclusivePromoAmount { 
		get {
			return Get(_gIFTWRAPTaxExclusivePromoAmount);
		}
		set {
			Set(ref _gIFTWRAPTaxExclusivePromoAmount, value);
			}
		}
	[Column("SellerTaxRegistration", TypeName="nvarchar"), MaxLength(30)]
	public virtual string SellerTaxRegistration { 
		get {
			return Get(_sellerTaxRegistration);
		}
		set {
			Set(ref _sellerTaxRegistration, value);
			}
		}
	[Column("SellerTaxRegistrationJurisdiction", TypeName="nvarchar"), MaxLength(20)]
	public virtual string SellerTaxRegistrationJurisdiction { 
		get {
			return Get(_sellerTaxRegistrationJurisdiction);
		}
		set {
			Set(ref _sellerTaxRegistrationJurisdiction, value);
			}
		}
	[Column("BuyerTaxRegistration", TypeName="nvarchar"), MaxLength(30)]
	public virtual string BuyerTaxRegistration { 
		get {
			return Get(_buyerTaxRegistration);
		}
		set {
			Set(ref _buyerTaxRegistration, value);
			}
		}
	[Column("BuyerTaxRegistrationJurisdiction", TypeName="nvarchar"), MaxLength(20)]
	public virtual string BuyerTaxRegistrationJurisdiction { 
		get {
			return Get(_buyerTaxRegistrationJurisdiction);
		}
		set {
			Set(ref _buyerTaxRegistrationJurisdiction, value);
			}
		}
	[Column("InvoiceLevelCurrencyCode", TypeName="nvarchar"), MaxLength(20)]
	public virtual string InvoiceLevelCurrencyCode { 
		get {
			return Get(_invoiceLevelCurrencyCode);
		}
		set {
			Set(ref _invoiceLevelCurrencyCode, value);
			}
		}
	/// <summary>
	/// Exchange rate, its date and the converted tax amount are separate nullable columns.
	/// ConvertedTaxAmount is stored as given and is never computed here from a rate and an amount.
	/// </summary>
	[Column("InvoiceLevelExchangeRate", TypeName="decimal")]
	public virtual decimal? InvoiceLevelExchangeRate { 
		get {
			return Get(_invoiceLevelExchangeRate);
		}
		set {
			Set(ref _invoiceLevelExchangeRate, value);
			}
		}
	[Column("InvoiceLevelExchangeRateDate", TypeName="datetime")]
	public virtual DateTime? InvoiceLevelExchangeRateDate { 
		get {
			return Get(_invoiceLevelExchangeRateDate);
		}
		set {
			Set(ref _invoiceLevelExchangeRateDate, value);
			}
		}
	[Column("ConvertedTaxAmount", TypeName="decimal")]
	public virtual decimal? ConvertedTaxAmount { 
		get {
			return Get(_convertedTaxAmount);
		}
		set {
			Set(ref _convertedTaxAmount, value);
			}
		}
	[Column("VATInvoiceNumber", TypeName="nvarchar"), MaxLength(100)]
	public virtual string VATInvoiceNumber { 
		get {
			return Get(_vATInvoiceNumber);
		}
		set {
			Set(ref _vATInvoiceNumber, value);
			}
		}
	[Column("InvoiceUrl", TypeName="nvarchar"), MaxLength(500)]
	public virtual string InvoiceUrl { 
		get {
			return Get(_invoiceUrl);
		}
		set {
			Set(ref _invoiceUrl, value);
			}
		}
	[Column("ExportOutsideEU", TypeName="nvarchar"), MaxLength(20)]
	public virtual string ExportOutsideEU { 
		get {
			return Get(_exportOutsideEU);
		}
		set {
			Set(ref _exportOutsideEU, value);
			}
		}
	[Column("ShipFromCity", TypeName="nvarchar"), MaxLength(300)]
	public virtual string ShipFromCity { 
		get {
			return Get(_shipFromCity);
		}
		set {
			Set(ref _shipFromCity, value);
			}
		}
	[Column("ShipFromState", TypeName="nvarchar"), MaxLength(100)]
	public virtual string ShipFromState { 
		get {
			return Get(_shipFromState);
		}
		set {
			Set(ref _shipFromState, value);
			}
		}
	[Column("ShipFromCountry", TypeName="nvarchar"), MaxLength(10)]
	public virtual string ShipFromCountry { 
		get {
			return Get(_shipFromCountry);
		}
		set {
			Set(ref _shipFromCountry, value);
			}
		}
	[Column("ShipFromPostalCode", TypeName="nvarchar"), MaxLength(30)]
	public virtual string ShipFromPostalCode { 
		get {
			return Get(_shipFromPostalCode);
		}
		set {
			Set(ref _shipFromPostalCode, value);
			}
		}
	[Column("ShipFromTaxLocationCode", TypeName="nvarchar"), MaxLength(30)]
	public virtual string ShipFromTaxLocationCode { 
		get {
			return Get(_shipFromTaxLocationCode);
		}
		set {
			Set(ref _shipFromTaxLocationCode, value);
			}
		}
	[Column("ShipToCity", TypeName="nvarchar"), MaxLength(300)]
	public virtual string ShipToCity { 
		get {
			return Get(_shipToCity);
		}
		set {
			Set(ref _shipToCity, value);
			}
		}
	[Column("ShipToState", TypeName="nvarchar"), MaxLength(100)]
	public virtual string ShipToState { 
		get {
			return Get(_shipToState);
		}
		set {
			Set(ref _shipToState, value);
			}
		}
	[Column("ShipToCountry", TypeName="nvarchar"), MaxLength(10)]
	public virtual string ShipToCountry { 
		get {
			return Get(_shipToCountry);
		}
		set {
			Set(ref _shipToCountry, value);
			}
		}
	[Column("ShipToPostalCode", TypeName="nvarchar"), MaxLength(30)]
	public virtual string ShipToPostalCode { 
		get {
			return Get(_shipToPostalCode);
		}
		set {
			Set(ref _shipToPostalCode, value);
			}
		}
	[Column("ShipToLocationCode", TypeName="nvarchar"), MaxLength(30)]
	public virtual string ShipToLocationCode { 
		get {
			return Get(_shipToLocationCode);
		}
		set {
			Set(ref _shipToLocationCode, value);
			}
		}
	[Column("ReturnFcCountry", TypeName="nvarchar"), MaxLength(10)]
	public virtual string ReturnFcCountry { 
		get {
			return Get(_returnFcCountry);
		}
		set {
			Set(ref _returnFcCountry, value);
			}
		}
	[Column("TaxReportingScheme", TypeName="nvarchar"), MaxLength(30)]
	public virtual string TaxReportingScheme { 
		get {
			return Get(_taxReportingScheme);
		}
		set {
			Set(ref _taxReportingScheme, value);
			}
		}
	/// <summary>
	/// Mapped to a bit column. As a non-nullable bool it reads false for a new instance until
	/// assigned.
	/// </summary>
	[Column("IsInvoiceCorrected", TypeName="bit")]
	public virtual bool IsInvoiceCorrected { 
		get {
			return Get(_isInvoiceCorrected);
		}
		set {
			Set(ref _isInvoiceCorrected, value);
			}
		}
	[Column("OriginalVATInvoiceNumber", TypeName="nvarchar"), MaxLength(100)]
	public virtual string OriginalVATInvoiceNumber { 
		get {
			return Get(_originalVATInvoiceNumber);
		}
		set {
			Set(ref _originalVATInvoiceNumber, value);
			}
		}
	/// <summary>
	/// This column has no MaxLength, unlike the other string columns, so no length limit is
	/// declared for it on the entity side. The same holds for SDIInvoiceErrorDescription.
	/// </summary>
	[Column("InvoiceCorrectionDetails", TypeName="nvarchar")]
	public virtual string InvoiceCorrectionDetails { 
		get {
			return Get(_invoiceCorrectionDetails);
		}
		set {
			Set(ref _invoiceCorrectionDetails, value);
			}
		}
	[Column("SDIInvoiceDeliveryStatus", TypeName="nvarchar"), MaxLength(100)]
	public virtual string SDIInvoiceDeliveryStatus { 
		get {
			return Get(_sDIInvoiceDeliveryStatus);
		}
		set {
			Set(ref _sDIInvoiceDeliveryStatus, value);
			}
		}
	[Column("SDIInvoiceErrorCode", TypeName="nvarchar"), MaxLength(30)]
	public virtual string SDIInvoiceErrorCode { 
		get {
			return Get(_sDIInvoiceErrorCode);
		}
		set {
			Set(ref _sDIInvoiceErrorCode, value);
			}
		}
	[Column("SDIInvoiceErrorDescription", TypeName="nvarchar")]
	public virtual string SDIInvoiceErrorDescription { 
		get {
			return Get(_sDIInvoiceErrorDescription);
		}
		set {
			Set(ref _sDIInvoiceErrorDescription, value);
			}
		}
	[Column("SDIInvoiceStatusLastUpdatedDate", TypeName="datetime")]
	public virtual DateTime? SDIInvoiceStatusLastUpdatedDate { 
		get {
			return Get(_sDIInvoiceStatusLastUpdatedDate);
		}
		set {
			Set(ref _sDIInvoiceStatusLastUpdatedDate, value);
			}
		}
	[Column("TaxCollectionResponsibility", TypeName="nvarchar"), MaxLength(30)]
	public virtual string TaxCollectionResponsibility { 
		get {
			return Get(_taxCollectionResponsibility);
		}
		set {
			Set(ref _taxCollectionResponsibility, value);
			}
		}
	/// <summary>
	/// The property name InProgress differs from the column name nInProgress. Queries written in
	/// SQL must use the column name.
	/// </summary>
	[Column("nInProgress", TypeName="bit")]
	public virtual bool InProgress { 
		get {
			return Get(_inProgress);
		}
		set {
			Set(ref _inProgress, value);
			}
		}
	[Column("nProcessed", TypeName="bit")]
	public virtual bool Processed { 
		get {
			return Get(_processed);
		}
		set {
			Set(ref _processed, value);
			}
		}
	/// <summary>
	/// Mapped to kRechnung. The type is non-nullable int, so a row without a linked value holds 0
	/// here, not NULL. The same applies to GutschriftId below.
	/// </summary>
	[Column("kRechnung", TypeName="int")]
	public virtual int RechnungId { 
		get {
			return Get(_rechnungId);
		}
		set {
			Set(ref _rechnungId, value);
			}
		}
	[Column("kGutschrift", TypeName="int")]
	public virtual int GutschriftId { 
		get {
			return Get(_gutschriftId);
		}
		set {
			Set(ref _gutschriftId, value);
			}
		}
	/// <summary>
	/// Nullable, so null means no value for kArtikel, as opposed to the 0 that RechnungId and
	/// GutschriftId carry when unset.
	/// </summary>
	[Column("kArtikel", TypeName="int")]
	public virtual int? ArtikelId { 
		get {
			return Get(_artikelId);
		}
		set {
			Set(ref _artikelId, value);
			}
		}
	/// <summary>
	/// Non-nullable and mapped to a datetime column. It must be set before saving, because its
	/// default DateTime.MinValue is outside the datetime range. The name says UTC, but nothing here
	/// converts the value or checks its Kind.
	/// </summary>
	[Column("dCreatedAtUtc", TypeName="datetime")]
	public virtual DateTime CreatedAtUtc { 
		get {
			return Get(_createdAtUtc);
		}
		set {
			Set(ref _createdAtUtc, value);
			}
		}
	[Column("dUpdatedAtUtc", TypeName="datetime")]
	public virtual DateTime UpdatedAtUtc { 
		get {
			return Get(_updatedAtUtc);
		}
		set {
			Set(ref _updatedAtUtc, value);
			}
		}
	[Column("dStatusUpdatedAtUtc", TypeName="datetime")]
	public virtual DateTime? StatusUpdatedAtUtc { 
		get {
			return Get(_statusUpdatedAtUtc);
		}
		set {
			Set(ref _statusUpdatedAtUtc, value);
			}
		}
	[Column("dProcessedAtUtc", TypeName="datetime")]
	public virtual DateTime? ProcessedAtUtc { 
		get {
			return Get(_processedAtUtc);
		}
		set {
			Set(ref _processedAtUtc, value);
			}
		}
	[Column("BuyerTaxRegistrationType", TypeName="nvarchar"), MaxLength(30)]
	public virtual string BuyerTaxRegistrationType { 
		get {
			return Get(_buyerTaxRegistrationType);
		}
		set {
			Set(ref _buyerTaxRegistrationType, value);
			}
		}
	[Column("BuyerEInvoiceAccountId", TypeName="nvarchar"), MaxLength(30)]
	public virtual string BuyerEInvoiceAccountId { 
		get {
			return Get(_buyerEInvoiceAccountId);
		}
		set {
			Set(ref _buyerEInvoiceAccountId, value);
			}
		}
	[Column("IsAmazonInvoiced", TypeName="bit")]
	public virtual bool IsAmazonInvoiced { 
		get {
			return Get(_isAmazonInvoiced);
		}
		set {
			Set(ref _isAmazonInvoiced, value);
			}
		}
	[Column("EInvoiceUrl", TypeName="nvarchar"), MaxLength(500)]
	public virtual string EInvoiceUrl { 
		get {
			return Get(_eInvoiceUrl);
		}
		set {
			Set(ref _eInvoiceUrl, value);
			}
		}
	/// <summary>
	/// The last column mapping. It is nullable, so an entity with no kAmazonBestellungPos value
	/// keeps null.
	/// </summary>
	[Column("kAmazonBestellungPos", TypeName="int")]
	public virtual int? AmazonBestellungPosId { 
		get {
			return Get(_amazonBestellungPosId);
		}
		set {
			Set(ref _amazonBestellungPosId, value);
			}
		}
	
		/// <summary>
		/// Implements the base class's untyped copy hook by narrowing the target to this type. A
		/// null target, or one that is not a PfAmazonVcsEntityBase or a subclass of it, is silently
		/// ignored and nothing is copied.
		/// </summary>
		protected override void CopyTo(EntityBase item) {
			// The null guard runs before the cast, so calling CopyTo(null) returns at once without
			// an exception.
			if (item != null) {
				PfAmazonVcsEntityBase entity = item as             PfAmazonVcsEntityBase;
				if (entity != null && entity is PfAmazonVcsEntityBase) {
					// Here entity has the static type PfAmazonVcsEntityBase, so overload
					// resolution picks the typed virtual CopyTo below, not this method. Calling it
					// does not recurse, and a subclass's override of the typed version is used.
					CopyTo(entity);
				}
			}
		}

		/// <summary>
		/// Copies every backing field from this instance onto the target, one assignment per
		/// column, in declaration order. It writes fields directly and does not call Set, so
		/// whatever Set does is not run on the target. Value types and nullables are copied by
		/// value, and strings are shared references, which is harmless because strings are
		/// immutable. A subclass that adds fields must override this, copy its own fields and call
		/// the base version.
		/// </summary>
		protected virtual void CopyTo(PfAmazonVcsEntityBase entity) {
			// The key is copied too. After the copy the target has the same MessageIdId as the
			// source and is no longer a distinct row.
			entity._messageIdId = _messageIdId;
			entity._userId = _userId;
			entity._marketplaceID = _marketplaceID;
			entity._merchantID = _merchantID;
			entity._orderDate = _orderDate;
			entity._transactionType = _transactionType;
			entity._orderID = _orderID;
			entity._shipmentDate = _shipmentDate;
			entity._shipmentID = _shipmentID;
			entity._transactionID = _transactionID;
			entity._aSIN = _aSIN;
			entity._sKU = _sKU;
			entity._quantity = _quantity;
			entity._taxCalculationDate = _taxCalculationDate;
			entity._taxRate = _taxRate;
			entity._productTaxCode = _productTaxCode;
			entity._currency = _currency;
			entity._taxType = _taxType;
			entity._taxCalculationReasonCode = _taxCalculationReasonCode;
			entity._taxAddressRole = _taxAddressRole;
			entity._jurisdictionLevel = _jurisdictionLevel;
			entity._jurisdictionName = _jurisdictionName;
			entity._oURPRICETaxInclusiveSellingPrice = _oURPRICETaxInclusiveSellingPrice;
			entity._oURPRICETaxAmount = _oURPRICETaxAmount;
			entity._oURPRICETaxExclusiveSellingPrice = _oURPRICETaxExclusiveSellingPrice;
			entity._oURPRICETaxInclusivePromoAmount = _oURPRICETaxInclusivePromoAmount;
			entity._oURPRICETaxAmountPromo = _oURPRICETaxAmountPromo;
			entity._oURPRICETaxExclusivePromoAmount = _oURPRICETaxExclusivePromoAmount;
			entity._sHIPPINGTaxInclusiveSellingPrice = _sHIPPINGTaxInclusiveSellingPrice;
			entity._sHIPPINGTaxAmount = _sHIPPINGTaxAmount;
			entity._sHIPPINGTaxExclusiveSellingPrice = _sHIPPINGTaxExclusiveSellingPrice;
			entity._sHIPPINGTaxInclusivePromoAmount = _sHIPPINGTaxInclusivePromoAmount;
			entity._sHIPPINGTaxAmountPromo = _sHIPPINGTaxAmountPromo;
			entity._sHIPPINGTaxExclusivePromoAmount = _sHIPPINGTaxExclusivePromoAmount;
			entity._gIFTWRAPTaxInclusiveSellingPrice = _gIFTWRAPTaxInclusiveSellingPrice;
			entity._gIFTWRAPTaxAmount = _gIFTWRAPTaxAmount;
			entity._gIFTWRAPTaxExclusiveSellingPrice = _gIFTWRAPTaxExclusiveSellingPrice;
			entity._gIFTWRAPTaxInclusivePromoAmount = _gIFTWRAPTaxInclusivePromoAmount;
			entity._gIFTWRAPTaxAmountPromo = _gIFTWRAPTaxAmountPromo;
			entity._gIFTWRAPTaxExclusivePromoAmount = _gIFTWRAPTaxExclusivePromoAmount;
			entity._sellerTaxRegistration = _sellerTaxRegistration;
			entity._sellerTaxRegistrationJurisdiction = _sellerTaxRegistrationJurisdiction;
			entity._buyerTaxRegistration = _buyerTaxRegistration;
			entity._buyerTaxRegistrationJurisdiction = _buyerTaxRegistrationJurisdiction;
			entity._invoiceLevelCurrencyCode = _invoiceLevelCurrencyCode;
			entity._invoiceLevelExchangeRate = _invoiceLevelExchangeRate;
			entity._invoiceLevelExchangeRateDate = _invoiceLevelExchangeRateDate;
			entity._convertedTaxAmount = _convertedTaxAmount;
			entity._vATInvoiceNumber = _vATInvoiceNumber;
			entity._invoiceUrl = _invoiceUrl;
			entity._exportOutsideEU = _exportOutsideEU;
			entity._shipFromCity = _shipFromCity;
			entity._shipFromState = _shipFromState;
			entity._shipFromCountry = _shipFromCountry;
			entity._shipFromPostalCode = _shipFromPostalCode;
			entity._shipFromTaxLocationCode = _shipFromTaxLocationCode;
			entity._shipToCity = _shipToCity;
			entity._shipToState = _shipToState;
			entity._shipToCountry = _shipToCountry;
			entity._shipToPostalCode = _shipToPostalCode;
			entity._shipToLocationCode = _shipToLocationCode;
			entity._returnFcCountry = _returnFcCountry;
			entity._taxReportingScheme = _taxReportingScheme;
			entity._isInvoiceCorrected = _isInvoiceCorrected;
			entity._originalVATInvoiceNumber = _originalVATInvoiceNumber;
			entity._invoiceCorrectionDetails = _invoiceCorrectionDetails;
			entity._sDIInvoiceDeliveryStatus = _sDIInvoiceDeliveryStatus;
			entity._sDIInvoiceErrorCode = _sDIInvoiceErrorCode;
			entity._sDIInvoiceErrorDescription = _sDIInvoiceErrorDescription;
			entity._sDIInvoiceStatusLastUpdatedDate = _sDIInvoiceStatusLastUpdatedDate;
			entity._taxCollectionResponsibility = _taxCollectionResponsibility;
			entity._inProgress = _inProgress;
			entity._processed = _processed;
			entity._rechnungId = _rechnungId;
			entity._gutschriftId = _gutschriftId;
			entity._artikelId = _artikelId;
			// Timestamps are copied as they are, including DateTime.MinValue when the source was
			// never set, so the target inherits any unassigned state.
			entity._createdAtUtc = _createdAtUtc;
			entity._updatedAtUtc = _updatedAtUtc;
			entity._statusUpdatedAtUtc = _statusUpdatedAtUtc;
			entity._processedAtUtc = _processedAtUtc;
			entity._buyerTaxRegistrationType = _buyerTaxRegistrationType;
			entity._buyerEInvoiceAccountId = _buyerEInvoiceAccountId;
			entity._isAmazonInvoiced = _isAmazonInvoiced;
			entity._eInvoiceUrl = _eInvoiceUrl;
			entity._amazonBestellungPosId = _amazonBestellungPosId;
		}
	/// <summary>
	/// Nested static holder for the table's constraint metadata, reached as
	/// PfAmazonVcsEntityBase.Constraints.
	/// </summary>
	public static class Constraints {
		/// <summary>
		/// Describes the primary key constraint PK_dbo_pf_amazon_vcs on the single column
		/// kMessageId. This matches the Key attribute on MessageIdId, so changing the key in one
		/// place means changing it in the other as well.
		/// </summary>
		public static readonly PrimaryKeyConstraint PK_dbo_pf_amazon_vcs = new PrimaryKeyConstraint("PK_dbo_pf_amazon_vcs", "kMessageId");
	}
	}
}
