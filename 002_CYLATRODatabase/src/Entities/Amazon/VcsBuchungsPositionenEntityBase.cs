using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using CYLATRO.Database.Entities;
using CYLATRO.Database;

namespace CYLATRO.Database.Entities.Amazon
{
	[Table("vVcsBuchungsPositionen" , Schema="Amazon")]
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.6.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode()]
	public class VcsBuchungsPositionenEntityBase: EntityBase
	{
		#region Fields
		protected int _userId;
		protected string _orderId;
		protected string _transactionType;
		protected string _shipmentId;
		protected string _sKU;
		protected string _aSIN;
		protected int _quantity;
		protected string _wawiArtikelNr;
		protected decimal _artikelPreis;
		protected decimal _artikelSteuer;
		protected decimal _versandPreis;
		protected decimal _versandSteuer;
		#endregion

		#region Properties
		[Column("kUser" , TypeName="int")]
		public virtual int UserId
		{
			get { return Get(_userId, "UserId"); }
			set { Set(ref _userId, value, "UserId"); }
		}

		[Column("cOrderId" , TypeName="nvarchar")]
		[MaxLength(30)]
		public virtual string OrderId
		{
			get { return Get(_orderId, "OrderId"); }
			set { Set(ref _orderId, value, "OrderId"); }
		}

		[Column("cTransactionType" , TypeName="nvarchar")]
		[MaxLength(50)]
		public virtual string TransactionType
		{
			get { return Get(_transactionType, "TransactionType"); }
			set { Set(ref _transactionType, value, "TransactionType"); }
		}

		[Column("cShipmentId" , TypeName="nvarchar")]
		[MaxLength(30)]
		public virtual string ShipmentId
		{
			get { return Get(_shipmentId, "ShipmentId"); }
			set { Set(ref _shipmentId, value, "ShipmentId"); }
		}

		[Column("cSKU" , TypeName="nvarchar")]
		[MaxLength(100)]
		public virtual string SKU
		{
			get { return Get(_sKU, "SKU"); }
			set { Set(ref _sKU, value, "SKU"); }
		}

		[Column("cASIN" , TypeName="nvarchar")]
		[MaxLength(30)]
		public virtual string ASIN
		{
			get { return Get(_aSIN, "ASIN"); }
			set { Set(ref _aSIN, value, "ASIN"); }
		}

		[Column("nQuantity" , TypeName="int")]
		public virtual int Quantity
		{
			get { return Get(_quantity, "Quantity"); }
			set { Set(ref _quantity, value, "Quantity"); }
		}

		[Column("cWawiArtikelNr" , TypeName="nvarchar")]
		[MaxLength(100)]
		public virtual string WawiArtikelNr
		{
			get { return Get(_wawiArtikelNr, "WawiArtikelNr"); }
			set { Set(ref _wawiArtikelNr, value, "WawiArtikelNr"); }
		}

		[Column("fArtikelPreis" , TypeName="decimal")]
		public virtual decimal ArtikelPreis
		{
			get { return Get(_artikelPreis, "ArtikelPreis"); }
			set { Set(ref _artikelPreis, value, "ArtikelPreis"); }
		}

		[Column("fArtikelSteuer" , TypeName="decimal")]
		public virtual decimal ArtikelSteuer
		{
			get { return Get(_artikelSteuer, "ArtikelSteuer"); }
			set { Set(ref _artikelSteuer, value, "ArtikelSteuer"); }
		}

		[Column("fVersandPreis" , TypeName="decimal")]
		public virtual decimal VersandPreis
		{
			get { return Get(_versandPreis, "VersandPreis"); }
			set { Set(ref _versandPreis, value, "VersandPreis"); }
		}

		[Column("fVersandSteuer" , TypeName="decimal")]
		public virtual decimal VersandSteuer
		{
			get { return Get(_versandSteuer, "VersandSteuer"); }
			set { Set(ref _versandSteuer, value, "VersandSteuer"); }
		}
		#endregion

		/// <summary>
		/// Copies the current object to the specified object
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			var o = item as VcsBuchungsPositionenEntityBase;
			if (o != null)
			{
				o._userId = _userId;
				o._orderId = _orderId;
				o._transactionType = _transactionType;
				o._shipmentId = _shipmentId;
				o._sKU = _sKU;
				o._aSIN = _aSIN;
				o._quantity = _quantity;
				o._wawiArtikelNr = _wawiArtikelNr;
				o._artikelPreis = _artikelPreis;
				o._artikelSteuer = _artikelSteuer;
				o._versandPreis = _versandPreis;
				o._versandSteuer = _versandSteuer;
			}
		}
	}
}
