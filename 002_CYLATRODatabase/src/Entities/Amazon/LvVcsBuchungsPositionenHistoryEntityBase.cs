/*
 * Maps one row of a history table to an object whose columns are mostly tax, price, invoice and
 * shipment details of a booking line, plus message, user and timestamp keys. Each public property
 * stores its value in a protected backing field and routes reads and writes through the EntityBase
 * Get and Set helpers, passing its own property name as a string. Data-annotation attributes bind
 * each property to a column name, a store type and, for most strings, a length limit. The two
 * CopyTo overloads copy the field values of one instance onto another of this class or a subclass.
 */
namespace CYLATRO.Database.Entities.Amazon
{
	using System;
	using JTLI = global::CYLATRO.Domain.Base;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using CYLATRO.Database;
	using CYLATRO.Data.Contracts.Keys;

	/// <summary>
	/// The Table attribute ties this class to the table and schema named in it, so the class name
	/// itself can change without moving the mapping. The class inherits from EntityBase, whose Get,
	/// Set and CopyTo members every property and the copy logic below depend on. GeneratedCode
	/// marks it for analysis tools as tool-produced, and DebuggerNonUserCode makes the debugger
	/// step over these members by default.
	/// </summary>
	[Table("lvVcsBuchungsPositionenHistory", Schema = "Amazon")]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode()]
	public class LvVcsBuchungsPositionenHistoryEntityBase : EntityBase
	{

		/// <summary>
		/// Backing fields are protected so subclasses and the typed CopyTo overload can read and
		/// write them without going through Set. Non-nullable value fields start at their default
		/// (0, false or default(DateTime)) until assigned, while the nullable DateTime?, Int32? and
		/// decimal? fields start as null.
		/// </summary>
		protected long _messageIdId;
		protected Int32 _userId;
		protected string _marketplaceID;
		protected string _merchantID;
		protected DateTime? _orderDate;
		protected string _transactionType;
		protected string _orderID;
		protected DateTime? _shipmentDate;
		protected string _shipmentID;
		protected string _transactionID;
		protected string _aSIN;
		protected string _sKU;
		protected Int32? _quantity;
		protected DateTime? _taxCalculationDate;
		protected decimal _taxRate;
		protected string _productTaxCode;
		protected string _currency;
		protected string _taxType;
		protected string _taxCalculationReasonCode;
		protected string _taxAddressRole;
		protected string _jurisdictionLevel;
		protected string _jurisdictionName;
		/// <summary>
		/// The three groups of six decimal fields (OURPRICE, SHIPPING and GIFTWRAP) are
		/// non-nullable, so a missing amount reads as 0 and cannot be told apart from an amount
		/// that really is zero.
		/// </summary>
		protected decimal _oURPRICETaxInclusiveSellingPrice;
		protected decimal _oURPRICETaxAmount;
		protected decimal _oURPRICETaxExclusiveSellingPrice;
		protected decimal _oURPRICETaxInclusivePromoAmount;
		protected decimal _oURPRICETaxAmountPromo;
		protected decimal _oURPRICETaxExclusivePromoAmount;
		protected decimal _sHIPPINGTaxInclusiveSellingPrice;
		protected decimal _sHIPPINGTaxAmount;
		protected decimal _sHIPPINGTaxExclusiveSellingPrice;
		protected decimal _sHIPPINGTaxInclusivePromoAmount;
		protected decimal _sHIPPINGTaxAmountPromo;
		protected decimal _sHIPPINGTaxExclusivePromoAmount;
		protected decimal _gIFTWRAPTaxInclusiveSellingPrice;
		protected decimal _gIFTWRAPTaxAmount;
		protected decimal _gIFTWRAPTaxExclusiveSellingPrice;
		protected decimal _gIFTWRAPTaxInclusivePromoAmount;
		protected decimal _gIFTWRAPTaxAmountPromo;
		protected decimal _gIFTWRAPTaxExclusivePromoAmount;
		protected string _sellerTaxRegistration;
		protected string _sellerTaxRegistrationJurisdiction;
		protected string _buyerTaxRegistration;
		protected string _buyerTaxRegistrationJurisdiction;
		protected string _invoiceLevelCurrencyCode;
		/// <summary>
		/// The exchange rate is a plain decimal but its date is nullable, so a row can carry a rate
		/// of 0 with no date; nothing in this class ties the two together.
		/// </summary>
		protected decimal _invoiceLevelExchangeRate;
		protected DateTime? _invoiceLevelExchangeRateDate;
		protected decimal _convertedTaxAmount;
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
		protected DateTime? _sDIInvoiceStatusLastUpdatedDate;
		protected string _taxCollectionResponsibility;
		protected string _buyerTaxRegistrationType;
		protected string _buyerEInvoiceAccountId;
		protected bool _isAmazonInvoiced;
		protected string _eInvoiceUrl;
		/// <summary>
		/// Only these two timestamps are non-nullable; the two after them may stay null.
		/// </summary>
		protected DateTime _erstelltUtc;
		protected DateTime _aktualisiertUtc;
		protected DateTime? _statusAktualisiertUtc;
		protected DateTime? _verarbeitetUtc;
		protected string _documentType;
		/// <summary>
		/// Unlike the grouped amounts above, these six prices are decimal?, so null can mean no
		/// value was supplied, separately from 0.
		/// </summary>
		protected decimal? _taxInclusivePrice;
		protected decimal? _taxExclusivePrice;
		protected decimal? _shippingTaxInclusivePrice;
		protected decimal? _shippingTaxExclusivePrice;
		protected decimal? _giftwrapTaxInclusivePrice;
		protected decimal? _giftwrapTaxExclusivePrice;
		protected string _identifier;

		/// <summary>
		/// The column name differs from the property name, so queries that use column names must
		/// say kMessageId while code uses MessageIdId; the store type bigint matches the 64-bit
		/// long.
		/// </summary>
		[Column("kMessageId", TypeName = "bigint")]
		public virtual long MessageIdId
		{
			get
			{
				// The getter hands the current field value and the property name to
				// EntityBase.Get, and whatever Get returns is the property's value.
				return Get<long>(this._messageIdId, "MessageIdId");
			}
			set
			{
				// The field is passed by ref so Set can assign it itself; the name string is a
				// literal, not nameof, so renaming the property without updating it leaves Set
				// working with the old name.
				Set<long>(ref this._messageIdId, value, "MessageIdId");
			}
		}

		/// <summary>
		/// kUser is stored as int, matching the Int32 property; it is non-nullable, so an unset
		/// instance reads 0.
		/// </summary>
		[Column("kUser", TypeName = "int")]
		public virtual Int32 UserId
		{
			get
			{
				return Get<Int32>(this._userId, "UserId");
			}
			set
			{
				Set<Int32>(ref this._userId, value, "UserId");
			}
		}

		/// <summary>
		/// MaxLength declares a 20-character limit for this nvarchar column; nothing in this
		/// property checks the length, so a longer string stays in the field unchanged until
		/// something that reads the attribute acts on it.
		/// </summary>
		[Column("MarketplaceID", TypeName = "nvarchar")]
		[MaxLength(20)]
		public virtual string MarketplaceID
		{
			get
			{
				return Get<string>(this._marketplaceID, "MarketplaceID");
			}
			set
			{
				Set<string>(ref this._marketplaceID, value, "MarketplaceID");
			}
		}

		/// <summary>
		/// Same get and set pattern as above, with a 50-character limit.
		/// </summary>
		[Column("MerchantID", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string MerchantID
		{
			get
			{
				return Get<string>(this._merchantID, "MerchantID");
			}
			set
			{
				Set<string>(ref this._merchantID, value, "MerchantID");
			}
		}

		/// <summary>
		/// The store type is the SQL date type, which keeps no time of day, so any time part set on
		/// this DateTime? is not kept once the row is stored and reread.
		/// </summary>
		[Column("OrderDate", TypeName = "date")]
		public virtual DateTime? OrderDate
		{
			get
			{
				return Get<DateTime?>(this._orderDate, "OrderDate");
			}
			set
			{
				Set<DateTime?>(ref this._orderDate, value, "OrderDate");
			}
		}

		/// <summary>
		/// Holds the transaction type as text of at most 50 characters; no set of allowed values is
		/// enforced in this class.
		/// </summary>
		[Column("TransactionType", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string TransactionType
		{
			get
			{
				return Get<string>(this._transactionType, "TransactionType");
			}
			set
			{
				Set<string>(ref this._transactionType, value, "TransactionType");
			}
		}

		/// <summary>
		/// The order and shipment identifiers are held as strings with a 30-character limit rather
		/// than numbers, so leading zeros and letters are kept as given.
		/// </summary>
		[Column("OrderID", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string OrderID
		{
			get
			{
				return Get<string>(this._orderID, "OrderID");
			}
			set
			{
				Set<string>(ref this._orderID, value, "OrderID");
			}
		}

		/// <summary>
		/// Like OrderDate, this uses the date store type, and null stands for no shipment date.
		/// </summary>
		[Column("ShipmentDate", TypeName = "date")]
		public virtual DateTime? ShipmentDate
		{
			get
			{
				return Get<DateTime?>(this._shipmentDate, "ShipmentDate");
			}
			set
			{
				Set<DateTime?>(ref this._shipmentDate, value, "ShipmentDate");
			}
		}

		[Column("ShipmentID", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string ShipmentID
		{
			get
			{
				return Get<string>(this._shipmentID, "ShipmentID");
			}
			set
			{
				Set<string>(ref this._shipmentID, value, "ShipmentID");
			}
		}

		/// <summary>
		/// TransactionID allows 50 characters, more than OrderID and ShipmentID allow.
		/// </summary>
		[Column("TransactionID", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string TransactionID
		{
			get
			{
				return Get<string>(this._transactionID, "TransactionID");
			}
			set
			{
				Set<string>(ref this._transactionID, value, "TransactionID");
			}
		}

		[Column("ASIN", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string ASIN
		{
			get
			{
				return Get<string>(this._aSIN, "ASIN");
			}
			set
			{
				Set<string>(ref this._aSIN, value, "ASIN");
			}
		}

		/// <summary>
		/// SKU allows 100 characters, the widest limit among the product identifiers here; ASIN
		/// above allows 30.
		/// </summary>
		[Column("SKU", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string SKU
		{
			get
			{
				return Get<string>(this._sKU, "SKU");
			}
			set
			{
				Set<string>(ref this._sKU, value, "SKU");
			}
		}

		/// <summary>
		/// Quantity is Int32?, so null (no quantity given) is kept apart from 0; code that sums
		/// quantities has to decide how to treat null.
		/// </summary>
		[Column("Quantity", TypeName = "int")]
		public virtual Int32? Quantity
		{
			get
			{
				return Get<Int32?>(this._quantity, "Quantity");
			}
			set
			{
				Set<Int32?>(ref this._quantity, value, "Quantity");
			}
		}

		[Column("TaxCalculationDate", TypeName = "date")]
		public virtual DateTime? TaxCalculationDate
		{
			get
			{
				return Get<DateTime?>(this._taxCalculationDate, "TaxCalculationDate");
			}
			set
			{
				Set<DateTime?>(ref this._taxCalculationDate, value, "TaxCalculationDate");
			}
		}

		/// <summary>
		/// TaxRate is non-nullable, so an unset rate reads 0; the TypeName gives only decimal, with
		/// no precision or scale on the attribute.
		/// </summary>
		[Column("TaxRate", TypeName = "decimal")]
		public virtual decimal TaxRate
		{
			get
			{
				return Get<decimal>(this._taxRate, "TaxRate");
			}
			set
			{
				Set<decimal>(ref this._taxRate, value, "TaxRate");
			}
		}

		[Column("ProductTaxCode", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string ProductTaxCode
		{
			get
			{
				return Get<string>(this._productTaxCode, "ProductTaxCode");
			}
			set
			{
				Set<string>(ref this._productTaxCode, value, "ProductTaxCode");
			}
		}

		/// <summary>
		/// Currency allows 10 characters; the separate InvoiceLevelCurrencyCode further down has
		/// its own 20-character column, and nothing here keeps the two consistent.
		/// </summary>
		[Column("Currency", TypeName = "nvarchar")]
		[MaxLength(10)]
		public virtual string Currency
		{
			get
			{
				return Get<string>(this._currency, "Currency");
			}
			set
			{
				Set<string>(ref this._currency, value, "Currency");
			}
		}

		[Column("TaxType", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string TaxType
		{
			get
			{
				return Get<string>(this._taxType, "TaxType");
			}
			set
			{
				Set<string>(ref this._taxType, value, "TaxType");
			}
		}

		[Column("TaxCalculationReasonCode", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string TaxCalculationReasonCode
		{
			get
			{
				return Get<string>(this._taxCalculationReasonCode, "TaxCalculationReasonCode");
			}
			set
			{
				Set<string>(ref this._taxCalculationReasonCode, value, "TaxCalculationReasonCode");
			}
		}

		[Column("TaxAddressRole", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string TaxAddressRole
		{
			get
			{
				return Get<string>(this._taxAddressRole, "TaxAddressRole");
			}
			set
			{
				Set<string>(ref this._taxAddressRole, value, "TaxAddressRole");
			}
		}

		[Column("JurisdictionLevel", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string JurisdictionLevel
		{
			get
			{
				return Get<string>(this._jurisdictionLevel, "JurisdictionLevel");
			}
			set
			{
				Set<string>(ref this._jurisdictionLevel, value, "JurisdictionLevel");
			}
		}

		[Column("JurisdictionName", TypeName = "nvarchar")]
		[MaxLength(80)]
		public virtual string JurisdictionName
		{
			get
			{
				return Get<string>(this._jurisdictionName, "JurisdictionName");
			}
			set
			{
				Set<string>(ref this._jurisdictionName, value, "JurisdictionName");
			}
		}

		/// <summary>
		/// First of the OURPRICE group: inclusive price, tax amount and exclusive price, then the
		/// same three for promotions. The class stores each value as given; no line here computes
		/// one from the others or checks that inclusive equals exclusive plus tax.
		/// </summary>
		[Column("OURPRICETaxInclusiveSellingPrice", TypeName = "decimal")]
		public virtual decimal OURPRICETaxInclusiveSellingPrice
		{
			get
			{
				return Get<decimal>(this._oURPRICETaxInclusiveSellingPrice, "OURPRICETaxInclusiveSellingPrice");
			}
			set
			{
				Set<decimal>(ref this._oURPRICETaxInclusiveSellingPrice, value, "OURPRICETaxInclusiveSellingPrice");
			}
		}

		[Column("OURPRICETaxAmount", TypeName = "decimal")]
		public virtual decimal OURPRICETaxAmount
		{
			get
			{
				return Get<decimal>(this._oURPRICETaxAmount, "OURPRICETaxAmount");
			}
			set
			{
				Set<decimal>(ref this._oURPRICETaxAmount, value, "OURPRICETaxAmount");
			}
		}

		[Column("OURPRICETaxExclusiveSellingPrice", TypeName = "decimal")]
		public virtual decimal OURPRICETaxExclusiveSellingPrice
		{
			get
			{
				return Get<decimal>(this._oURPRICETaxExclusiveSellingPrice, "OURPRICETaxExclusiveSellingPrice");
			}
			set
			{
				Set<decimal>(ref this._oURPRICETaxExclusiveSellingPrice, value, "OURPRICETaxExclusiveSellingPrice");
			}
		}

		[Column("OURPRICETaxInclusivePromoAmount", TypeName = "decimal")]
		public virtual decimal OURPRICETaxInclusivePromoAmount
		{
			get
			{
				return Get<decimal>(this._oURPRICETaxInclusivePromoAmount, "OURPRICETaxInclusivePromoAmount");
			}
			set
			{
				Set<decimal>(ref this._oURPRICETaxInclusivePromoAmount, value, "OURPRICETaxInclusivePromoAmount");
			}
		}

		/// <summary>
		/// The tax on the promotion is named with Promo at the end while the two promo prices carry
		/// it before Amount; the same order repeats in the SHIPPING and GIFTWRAP groups, so match
		/// names exactly when adding to a group.
		/// </summary>
		[Column("OURPRICETaxAmountPromo", TypeName = "decimal")]
		public virtual decimal OURPRICETaxAmountPromo
		{
			get
			{
				return Get<decimal>(this._oURPRICETaxAmountPromo, "OURPRICETaxAmountPromo");
			}
			set
			{
				Set<decimal>(ref this._oURPRICETaxAmountPromo, value, "OURPRICETaxAmountPromo");
			}
		}

		[Column("OURPRICETaxExclusivePromoAmount", TypeName = "decimal")]
		public virtual decimal OURPRICETaxExclusivePromoAmount
		{
			get
			{
				return Get<decimal>(this._oURPRICETaxExclusivePromoAmount, "OURPRICETaxExclusivePromoAmount");
			}
			set
			{
				Set<decimal>(ref this._oURPRICETaxExclusivePromoAmount, value, "OURPRICETaxExclusivePromoAmount");
			}
		}

		/// <summary>
		/// The SHIPPING group repeats the OURPRICE layout field for field, each a non-nullable
		/// decimal column.
		/// </summary>
		[Column("SHIPPINGTaxInclusiveSellingPrice", TypeName = "decimal")]
		public virtual decimal SHIPPINGTaxInclusiveSellingPrice
		{
			get
			{
				return Get<decimal>(this._sHIPPINGTaxInclusiveSellingPrice, "SHIPPINGTaxInclusiveSellingPrice");
			}
			set
			{
				Set<decimal>(ref this._sHIPPINGTaxInclusiveSellingPrice, value, "SHIPPINGTaxInclusiveSellingPrice");
			}
		}

		[Column("SHIPPINGTaxAmount", TypeName = "decimal")]
		public virtual decimal SHIPPINGTaxAmount
		{
			get
			{
				return Get<decimal>(this._sHIPPINGTaxAmount, "SHIPPINGTaxAmount");
			}
			set
			{
				Set<decimal>(ref this._sHIPPINGTaxAmount, value, "SHIPPINGTaxAmount");
			}
		}

		[Column("SHIPPINGTaxExclusiveSellingPrice", TypeName = "decimal")]
		public virtual decimal SHIPPINGTaxExclusiveSellingPrice
		{
			get
			{
				return Get<decimal>(this._sHIPPINGTaxExclusiveSellingPrice, "SHIPPINGTaxExclusiveSellingPrice");
			}
			set
			{
				Set<decimal>(ref this._sHIPPINGTaxExclusiveSellingPrice, value, "SHIPPINGTaxExclusiveSellingPrice");
			}
		}

		[Column("SHIPPINGTaxInclusivePromoAmount", TypeName = "decimal")]
		public virtual decimal SHIPPINGTaxInclusivePromoAmount
		{
			get
			{
				return Get<decimal>(this._sHIPPINGTaxInclusivePromoAmount, "SHIPPINGTaxInclusivePromoAmount");
			}
			set
			{
				Set<decimal>(ref this._sHIPPINGTaxInclusivePromoAmount, value, "SHIPPINGTaxInclusivePromoAmount");
			}
		}

		[Column("SHIPPINGTaxAmountPromo", TypeName = "decimal")]
		public virtual decimal SHIPPINGTaxAmountPromo
		{
			get
			{
				return Get<decimal>(this._sHIPPINGTaxAmountPromo, "SHIPPINGTaxAmountPromo");
			}
			set
			{
				Set<decimal>(ref this._sHIPPINGTaxAmountPromo, value, "SHIPPINGTaxAmountPromo");
			}
		}

		[Column("SHIPPINGTaxExclusivePromoAmount", TypeName = "decimal")]
		public virtual decimal SHIPPINGTaxExclusivePromoAmount
		{
			get
			{
				return Get<decimal>(this._sHIPPINGTaxExclusivePromoAmount, "SHIPPINGTaxExclusivePromoAmount");
			}
			set
			{
				Set<decimal>(ref this._sHIPPINGTaxExclusivePromoAmount, value, "SHIPPINGTaxExclusivePromoAmount");
			}
		}

		/// <summary>
		/// The GIFTWRAP group repeats the same six-field layout again.
		/// </summary>
		[Column("GIFTWRAPTaxInclusiveSellingPrice", TypeName = "decimal")]
		public virtual decimal GIFTWRAPTaxInclusiveSellingPrice
		{
			get
			{
				return Get<decimal>(this._gIFTWRAPTaxInclusiveSellingPrice, "GIFTWRAPTaxInclusiveSellingPrice");
			}
			set
			{
				Set<decimal>(ref this._gIFTWRAPTaxInclusiveSellingPrice, value, "GIFTWRAPTaxInclusiveSellingPrice");
			}
		}

		[Column("GIFTWRAPTaxAmount", TypeName = "decimal")]
		public virtual decimal GIFTWRAPTaxAmount
		{
			get
			{
				return Get<decimal>(this._gIFTWRAPTaxAmount, "GIFTWRAPTaxAmount");
			}
			set
			{
				Set<decimal>(ref this._gIFTWRAPTaxAmount, value, "GIFTWRAPTaxAmount");
			}
		}

		[Column("GIFTWRAPTaxExclusiveSellingPrice", TypeName = "decimal")]
		public virtual decimal GIFTWRAPTaxExclusiveSellingPrice
		{
			get
			{
				return Get<decimal>(this._gIFTWRAPTaxExclusiveSellingPrice, "GIFTWRAPTaxExclusiveSellingPrice");
			}
			set
			{
				Set<decimal>(ref this._gIFTWRAPTaxExclusiveSellingPrice, value, "GIFTWRAPTaxExclusiveSellingPrice");
			}
		}

		[Column("GIFTWRAPTaxInclusivePromoAmount", TypeName = "decimal")]
		public virtual decimal GIFTWRAPTaxInclusivePromoAmount
		{
			get
			{
				return Get<decimal>(this._gIFTWRAPTaxInclusivePromoAmount, "GIFTWRAPTaxInclusivePromoAmount");
			}
			set
			{
				Set<decimal>(ref this._gIFTWRAPTaxInclusivePromoAmount, value, "GIFTWRAPTaxInclusivePromoAmount");
			}
		}

		[Column("GIFTWRAPTaxAmountPromo", TypeName = "decimal")]
		public virtual decimal GIFTWRAPTaxAmountPromo
		{
			get
			{
				return Get<decimal>(this._gIFTWRAPTaxAmountPromo, "GIFTWRAPTaxAmountPromo");
			}
			set
			{
				Set<decimal>(ref this._gIFTWRAPTaxAmountPromo, value, "GIFTWRAPTaxAmountPromo");
			}
		}

		[Column("GIFTWRAPTaxExclusivePromoAmount", TypeName = "decimal")]
		public virtual decimal GIFTWRAPTaxExclusivePromoAmount
		{
			get
			{
				return Get<decimal>(this._gIFTWRAPTaxExclusivePromoAmount, "GIFTWRAPTaxExclusivePromoAmount");
			}
			set
			{
				Set<decimal>(ref this._gIFTWRAPTaxExclusivePromoAmount, value, "GIFTWRAPTaxExclusivePromoAmount");
			}
		}

		/// <summary>
		/// Seller and buyer registrations allow 30 characters each and their jurisdictions 20; all
		/// four are independent strings with no format check here.
		/// </summary>
		[Column("SellerTaxRegistration", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string SellerTaxRegistration
		{
			get
			{
				return Get<string>(this._sellerTaxRegistration, "SellerTaxRegistration");
			}
			set
			{
				Set<string>(ref this._sellerTaxRegistration, value, "SellerTaxRegistration");
			}
		}

		[Column("SellerTaxRegistrationJurisdiction", TypeName = "nvarchar")]
		[MaxLength(20)]
		public virtual string SellerTaxRegistrationJurisdiction
		{
			get
			{
				return Get<string>(this._sellerTaxRegistrationJurisdiction, "SellerTaxRegistrationJurisdiction");
			}
			set
			{
				Set<string>(ref this._sellerTaxRegistrationJurisdiction, value, "SellerTaxRegistrationJurisdiction");
			}
		}

		[Column("BuyerTaxRegistration", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string BuyerTaxRegistration
		{
			get
			{
				return Get<string>(this._buyerTaxRegistration, "BuyerTaxRegistration");
			}
			set
			{
				Set<string>(ref this._buyerTaxRegistration, value, "BuyerTaxRegistration");
			}
		}

		[Column("BuyerTaxRegistrationJurisdiction", TypeName = "nvarchar")]
		[MaxLength(20)]
		public virtual string BuyerTaxRegistrationJurisdiction
		{
			get
			{
				return Get<string>(this._buyerTaxRegistrationJurisdiction, "BuyerTaxRegistrationJurisdiction");
			}
			set
			{
				Set<string>(ref this._buyerTaxRegistrationJurisdiction, value, "BuyerTaxRegistrationJurisdiction");
			}
		}

		/// <summary>
		/// This currency code belongs to the invoice level, separate from Currency above, and
		/// allows 20 characters.
		/// </summary>
		[Column("InvoiceLevelCurrencyCode", TypeName = "nvarchar")]
		[MaxLength(20)]
		public virtual string InvoiceLevelCurrencyCode
		{
			get
			{
				return Get<string>(this._invoiceLevelCurrencyCode, "InvoiceLevelCurrencyCode");
			}
			set
			{
				Set<string>(ref this._invoiceLevelCurrencyCode, value, "InvoiceLevelCurrencyCode");
			}
		}

		[Column("InvoiceLevelExchangeRate", TypeName = "decimal")]
		public virtual decimal InvoiceLevelExchangeRate
		{
			get
			{
				return Get<decimal>(this._invoiceLevelExchangeRate, "InvoiceLevelExchangeRate");
			}
			set
			{
				Set<decimal>(ref this._invoiceLevelExchangeRate, value, "InvoiceLevelExchangeRate");
			}
		}

		[Column("InvoiceLevelExchangeRateDate", TypeName = "date")]
		public virtual DateTime? InvoiceLevelExchangeRateDate
		{
			get
			{
				return Get<DateTime?>(this._invoiceLevelExchangeRateDate, "InvoiceLevelExchangeRateDate");
			}
			set
			{
				Set<DateTime?>(ref this._invoiceLevelExchangeRateDate, value, "InvoiceLevelExchangeRateDate");
			}
		}

		/// <summary>
		/// ConvertedTaxAmount is only stored; no code in this class derives it from the tax amounts
		/// and the exchange rate.
		/// </summary>
		[Column("ConvertedTaxAmount", TypeName = "decimal")]
		public virtual decimal ConvertedTaxAmount
		{
			get
			{
				return Get<decimal>(this._convertedTaxAmount, "ConvertedTaxAmount");
			}
			set
			{
				Set<decimal>(ref this._convertedTaxAmount, value, "ConvertedTaxAmount");
			}
		}

		/// <summary>
		/// The invoice number allows 100 characters, matching OriginalVATInvoiceNumber further
		/// down, so a corrected row can keep a number of the same length as the one it replaces.
		/// </summary>
		[Column("VATInvoiceNumber", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string VATInvoiceNumber
		{
			get
			{
				return Get<string>(this._vATInvoiceNumber, "VATInvoiceNumber");
			}
			set
			{
				Set<string>(ref this._vATInvoiceNumber, value, "VATInvoiceNumber");
			}
		}

		/// <summary>
		/// InvoiceUrl and EInvoiceUrl share the 500-character limit, the widest declared in this
		/// class.
		/// </summary>
		[Column("InvoiceUrl", TypeName = "nvarchar")]
		[MaxLength(500)]
		public virtual string InvoiceUrl
		{
			get
			{
				return Get<string>(this._invoiceUrl, "InvoiceUrl");
			}
			set
			{
				Set<string>(ref this._invoiceUrl, value, "InvoiceUrl");
			}
		}

		/// <summary>
		/// ExportOutsideEU is held as text of up to 20 characters rather than a bool, so callers
		/// compare string values instead of testing true or false.
		/// </summary>
		[Column("ExportOutsideEU", TypeName = "nvarchar")]
		[MaxLength(20)]
		public virtual string ExportOutsideEU
		{
			get
			{
				return Get<string>(this._exportOutsideEU, "ExportOutsideEU");
			}
			set
			{
				Set<string>(ref this._exportOutsideEU, value, "ExportOutsideEU");
			}
		}

		/// <summary>
		/// The five ship-from fields describe the origin address; city allows 300 characters, state
		/// 100, country 10, and postal and tax location codes 30 each.
		/// </summary>
		[Column("ShipFromCity", TypeName = "nvarchar")]
		[MaxLength(300)]
		public virtual string ShipFromCity
		{
			get
			{
				return Get<string>(this._shipFromCity, "ShipFromCity");
			}
			set
			{
				Set<string>(ref this._shipFromCity, value, "ShipFromCity");
			}
		}

		[Column("ShipFromState", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string ShipFromState
		{
			get
			{
				return Get<string>(this._shipFromState, "ShipFromState");
			}
			set
			{
				Set<string>(ref this._shipFromState, value, "ShipFromState");
			}
		}

		[Column("ShipFromCountry", TypeName = "nvarchar")]
		[MaxLength(10)]
		public virtual string ShipFromCountry
		{
			get
			{
				return Get<string>(this._shipFromCountry, "ShipFromCountry");
			}
			set
			{
				Set<string>(ref this._shipFromCountry, value, "ShipFromCountry");
			}
		}

		[Column("ShipFromPostalCode", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string ShipFromPostalCode
		{
			get
			{
				return Get<string>(this._shipFromPostalCode, "ShipFromPostalCode");
			}
			set
			{
				Set<string>(ref this._shipFromPostalCode, value, "ShipFromPostalCode");
			}
		}

		[Column("ShipFromTaxLocationCode", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string ShipFromTaxLocationCode
		{
			get
			{
				return Get<string>(this._shipFromTaxLocationCode, "ShipFromTaxLocationCode");
			}
			set
			{
				Set<string>(ref this._shipFromTaxLocationCode, value, "ShipFromTaxLocationCode");
			}
		}

		/// <summary>
		/// The ship-to fields mirror ship-from with the same limits, except the last is named
		/// ShipToLocationCode, without Tax.
		/// </summary>
		[Column("ShipToCity", TypeName = "nvarchar")]
		[MaxLength(300)]
		public virtual string ShipToCity
		{
			get
			{
				return Get<string>(this._shipToCity, "ShipToCity");
			}
			set
			{
				Set<string>(ref this._shipToCity, value, "ShipToCity");
			}
		}

		[Column("ShipToState", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string ShipToState
		{
			get
			{
				return Get<string>(this._shipToState, "ShipToState");
			}
			set
			{
				Set<string>(ref this._shipToState, value, "ShipToState");
			}
		}

		[Column("ShipToCountry", TypeName = "nvarchar")]
		[MaxLength(10)]
		public virtual string ShipToCountry
		{
			get
			{
				return Get<string>(this._shipToCountry, "ShipToCountry");
			}
			set
			{
				Set<string>(ref this._shipToCountry, value, "ShipToCountry");
			}
		}

		[Column("ShipToPostalCode", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string ShipToPostalCode
		{
			get
			{
				return Get<string>(this._shipToPostalCode, "ShipToPostalCode");
			}
			set
			{
				Set<string>(ref this._shipToPostalCode, value, "ShipToPostalCode");
			}
		}

		[Column("ShipToLocationCode", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string ShipToLocationCode
		{
			get
			{
				return Get<string>(this._shipToLocationCode, "ShipToLocationCode");
			}
			set
			{
				Set<string>(ref this._shipToLocationCode, value, "ShipToLocationCode");
			}
		}

		/// <summary>
		/// ReturnFcCountry uses the same 10-character limit as the two country fields above.
		/// </summary>
		[Column("ReturnFcCountry", TypeName = "nvarchar")]
		[MaxLength(10)]
		public virtual string ReturnFcCountry
		{
			get
			{
				return Get<string>(this._returnFcCountry, "ReturnFcCountry");
			}
			set
			{
				Set<string>(ref this._returnFcCountry, value, "ReturnFcCountry");
			}
		}

		[Column("TaxReportingScheme", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string TaxReportingScheme
		{
			get
			{
				return Get<string>(this._taxReportingScheme, "TaxReportingScheme");
			}
			set
			{
				Set<string>(ref this._taxReportingScheme, value, "TaxReportingScheme");
			}
		}

		/// <summary>
		/// Stored as a SQL bit; with OriginalVATInvoiceNumber and InvoiceCorrectionDetails it
		/// describes a corrected invoice, but nothing here requires those fields to be set when
		/// this flag is true.
		/// </summary>
		[Column("IsInvoiceCorrected", TypeName = "bit")]
		public virtual bool IsInvoiceCorrected
		{
			get
			{
				return Get<bool>(this._isInvoiceCorrected, "IsInvoiceCorrected");
			}
			set
			{
				Set<bool>(ref this._isInvoiceCorrected, value, "IsInvoiceCorrected");
			}
		}

		[Column("OriginalVATInvoiceNumber", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string OriginalVATInvoiceNumber
		{
			get
			{
				return Get<string>(this._originalVATInvoiceNumber, "OriginalVATInvoiceNumber");
			}
			set
			{
				Set<string>(ref this._originalVATInvoiceNumber, value, "OriginalVATInvoiceNumber");
			}
		}

		/// <summary>
		/// No MaxLength is declared, unlike most nvarchar columns in this class, so the attribute
		/// sets no length limit for the correction details.
		/// </summary>
		[Column("InvoiceCorrectionDetails", TypeName = "nvarchar")]
		public virtual string InvoiceCorrectionDetails
		{
			get
			{
				return Get<string>(this._invoiceCorrectionDetails, "InvoiceCorrectionDetails");
			}
			set
			{
				Set<string>(ref this._invoiceCorrectionDetails, value, "InvoiceCorrectionDetails");
			}
		}

		/// <summary>
		/// The four SDI fields hold a delivery status, an error code, an error description and the
		/// date of the last status change, each stored as given.
		/// </summary>
		[Column("SDIInvoiceDeliveryStatus", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string SDIInvoiceDeliveryStatus
		{
			get
			{
				return Get<string>(this._sDIInvoiceDeliveryStatus, "SDIInvoiceDeliveryStatus");
			}
			set
			{
				Set<string>(ref this._sDIInvoiceDeliveryStatus, value, "SDIInvoiceDeliveryStatus");
			}
		}

		[Column("SDIInvoiceErrorCode", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string SDIInvoiceErrorCode
		{
			get
			{
				return Get<string>(this._sDIInvoiceErrorCode, "SDIInvoiceErrorCode");
			}
			set
			{
				Set<string>(ref this._sDIInvoiceErrorCode, value, "SDIInvoiceErrorCode");
			}
		}

		/// <summary>
		/// Like InvoiceCorrectionDetails, the error description carries no MaxLength.
		/// </summary>
		[Column("SDIInvoiceErrorDescription", TypeName = "nvarchar")]
		public virtual string SDIInvoiceErrorDescription
		{
			get
			{
				return Get<string>(this._sDIInvoiceErrorDescription, "SDIInvoiceErrorDescription");
			}
			set
			{
				Set<string>(ref this._sDIInvoiceErrorDescription, value, "SDIInvoiceErrorDescription");
			}
		}

		/// <summary>
		/// Uses the date store type, so only the day of the last status change is kept, not the
		/// time.
		/// </summary>
		[Column("SDIInvoiceStatusLastUpdatedDate", TypeName = "date")]
		public virtual DateTime? SDIInvoiceStatusLastUpdatedDate
		{
			get
			{
				return Get<DateTime?>(this._sDIInvoiceStatusLastUpdatedDate, "SDIInvoiceStatusLastUpdatedDate");
			}
			set
			{
				Set<DateTime?>(ref this._sDIInvoiceStatusLastUpdatedDate, value, "SDIInvoiceStatusLastUpdatedDate");
			}
		}

		/// <summary>
		/// Responsibility, registration type and e-invoice account id each allow 30 characters.
		/// </summary>
		[Column("TaxCollectionResponsibility", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string TaxCollectionResponsibility
		{
			get
			{
				return Get<string>(this._taxCollectionResponsibility, "TaxCollectionResponsibility");
			}
			set
			{
				Set<string>(ref this._taxCollectionResponsibility, value, "TaxCollectionResponsibility");
			}
		}

		[Column("BuyerTaxRegistrationType", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string BuyerTaxRegistrationType
		{
			get
			{
				return Get<string>(this._buyerTaxRegistrationType, "BuyerTaxRegistrationType");
			}
			set
			{
				Set<string>(ref this._buyerTaxRegistrationType, value, "BuyerTaxRegistrationType");
			}
		}

		[Column("BuyerEInvoiceAccountId", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string BuyerEInvoiceAccountId
		{
			get
			{
				return Get<string>(this._buyerEInvoiceAccountId, "BuyerEInvoiceAccountId");
			}
			set
			{
				Set<string>(ref this._buyerEInvoiceAccountId, value, "BuyerEInvoiceAccountId");
			}
		}

		/// <summary>
		/// A non-nullable bit, so an unset value reads false, the same as an explicit false.
		/// </summary>
		[Column("IsAmazonInvoiced", TypeName = "bit")]
		public virtual bool IsAmazonInvoiced
		{
			get
			{
				return Get<bool>(this._isAmazonInvoiced, "IsAmazonInvoiced");
			}
			set
			{
				Set<bool>(ref this._isAmazonInvoiced, value, "IsAmazonInvoiced");
			}
		}

		[Column("EInvoiceUrl", TypeName = "nvarchar")]
		[MaxLength(500)]
		public virtual string EInvoiceUrl
		{
			get
			{
				return Get<string>(this._eInvoiceUrl, "EInvoiceUrl");
			}
			set
			{
				Set<string>(ref this._eInvoiceUrl, value, "EInvoiceUrl");
			}
		}

		/// <summary>
		/// dErstelltUtc uses datetime2, so unlike the date columns above it keeps the time of day;
		/// the Utc in the name is not enforced, since the setter accepts a DateTime of any Kind.
		/// </summary>
		[Column("dErstelltUtc", TypeName = "datetime2")]
		public virtual DateTime ErstelltUtc
		{
			get
			{
				return Get<DateTime>(this._erstelltUtc, "ErstelltUtc");
			}
			set
			{
				Set<DateTime>(ref this._erstelltUtc, value, "ErstelltUtc");
			}
		}

		/// <summary>
		/// Non-nullable like ErstelltUtc, so an instance that never had it set holds
		/// default(DateTime).
		/// </summary>
		[Column("dAktualisiertUtc", TypeName = "datetime2")]
		public virtual DateTime AktualisiertUtc
		{
			get
			{
				return Get<DateTime>(this._aktualisiertUtc, "AktualisiertUtc");
			}
			set
			{
				Set<DateTime>(ref this._aktualisiertUtc, value, "AktualisiertUtc");
			}
		}

		/// <summary>
		/// The two status and processing timestamps are nullable, so null can mean that step has
		/// not happened yet.
		/// </summary>
		[Column("dStatusAktualisiertUtc", TypeName = "datetime2")]
		public virtual DateTime? StatusAktualisiertUtc
		{
			get
			{
				return Get<DateTime?>(this._statusAktualisiertUtc, "StatusAktualisiertUtc");
			}
			set
			{
				Set<DateTime?>(ref this._statusAktualisiertUtc, value, "StatusAktualisiertUtc");
			}
		}

		[Column("dVerarbeitetUtc", TypeName = "datetime2")]
		public virtual DateTime? VerarbeitetUtc
		{
			get
			{
				return Get<DateTime?>(this._verarbeitetUtc, "VerarbeitetUtc");
			}
			set
			{
				Set<DateTime?>(ref this._verarbeitetUtc, value, "VerarbeitetUtc");
			}
		}

		/// <summary>
		/// DocumentType is the one varchar rather than nvarchar column here, limited to 17
		/// characters, so the store type does not cover the full Unicode range the other text
		/// columns do.
		/// </summary>
		[Column("cDocumentType", TypeName = "varchar")]
		[MaxLength(17)]
		public virtual string DocumentType
		{
			get
			{
				return Get<string>(this._documentType, "DocumentType");
			}
			set
			{
				Set<string>(ref this._documentType, value, "DocumentType");
			}
		}

		/// <summary>
		/// The f-prefixed columns below hold the nullable prices; their store names differ from the
		/// property names by the prefix.
		/// </summary>
		[Column("fTaxInclusivePrice", TypeName = "decimal")]
		public virtual decimal? TaxInclusivePrice
		{
			get
			{
				return Get<decimal?>(this._taxInclusivePrice, "TaxInclusivePrice");
			}
			set
			{
				Set<decimal?>(ref this._taxInclusivePrice, value, "TaxInclusivePrice");
			}
		}

		[Column("fTaxExclusivePrice", TypeName = "decimal")]
		public virtual decimal? TaxExclusivePrice
		{
			get
			{
				return Get<decimal?>(this._taxExclusivePrice, "TaxExclusivePrice");
			}
			set
			{
				Set<decimal?>(ref this._taxExclusivePrice, value, "TaxExclusivePrice");
			}
		}

		[Column("fShippingTaxInclusivePrice", TypeName = "decimal")]
		public virtual decimal? ShippingTaxInclusivePrice
		{
			get
			{
				return Get<decimal?>(this._shippingTaxInclusivePrice, "ShippingTaxInclusivePrice");
			}
			set
			{
				Set<decimal?>(ref this._shippingTaxInclusivePrice, value, "ShippingTaxInclusivePrice");
			}
		}

		[Column("fShippingTaxExclusivePrice", TypeName = "decimal")]
		public virtual decimal? ShippingTaxExclusivePrice
		{
			get
			{
				return Get<decimal?>(this._shippingTaxExclusivePrice, "ShippingTaxExclusivePrice");
			}
			set
			{
				Set<decimal?>(ref this._shippingTaxExclusivePrice, value, "ShippingTaxExclusivePrice");
			}
		}

		[Column("fGiftwrapTaxInclusivePrice", TypeName = "decimal")]
		public virtual decimal? GiftwrapTaxInclusivePrice
		{
			get
			{
				return Get<decimal?>(this._giftwrapTaxInclusivePrice, "GiftwrapTaxInclusivePrice");
			}
			set
			{
				Set<decimal?>(ref this._giftwrapTaxInclusivePrice, value, "GiftwrapTaxInclusivePrice");
			}
		}

		[Column("fGiftwrapTaxExclusivePrice", TypeName = "decimal")]
		public virtual decimal? GiftwrapTaxExclusivePrice
		{
			get
			{
				return Get<decimal?>(this._giftwrapTaxExclusivePrice, "GiftwrapTaxExclusivePrice");
			}
			set
			{
				Set<decimal?>(ref this._giftwrapTaxExclusivePrice, value, "GiftwrapTaxExclusivePrice");
			}
		}

		/// <summary>
		/// Identifier maps to cIdentifier with a 100-character limit; no uniqueness is declared by
		/// the attributes shown.
		/// </summary>
		[Column("cIdentifier", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string Identifier
		{
			get
			{
				return Get<string>(this._identifier, "Identifier");
			}
			set
			{
				Set<string>(ref this._identifier, value, "Identifier");
			}
		}

		/// <summary>
		/// Override of the EntityBase copy hook: it accepts any entity and forwards to the typed
		/// overload only when the target is this class or derives from it.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			// A null target is ignored without an exception.
			if (item != null)
			{
				// The as cast yields null for any entity of an unrelated type, so copying onto
				// such an object silently does nothing.
				var casted = item as LvVcsBuchungsPositionenHistoryEntityBase;
				if (casted != null)
				{
					// The typed overload is virtual, so for a subclass instance its override runs
					// here, not only this class's version.
					this.CopyTo(casted);
				}
			}
		}

		/// <summary>
		/// Copies every field declared in this class from this instance onto the target. A subclass
		/// that adds fields can override this and call the base version to keep these assignments.
		/// </summary>
		protected virtual void CopyTo(LvVcsBuchungsPositionenHistoryEntityBase entity)
		{
			// Fields are assigned directly instead of through the property setters, so Set is not
			// called on the target for any of these values. All fields are value types or strings,
			// so the target gets equal values and later changes on either instance do not affect
			// the other.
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
			// The timestamps are copied too, so the target ends with the source's ErstelltUtc and
			// AktualisiertUtc rather than keeping its own.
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
			// The last assignment; a field added to the class must also be added here, or copies
			// keep the target's old value for it.
			entity._identifier = this._identifier;
		}
	}
}
