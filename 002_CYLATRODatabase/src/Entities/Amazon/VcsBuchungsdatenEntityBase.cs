using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using CYLATRO.Database.Entities;
using CYLATRO.Database;

namespace CYLATRO.Database.Entities.Amazon
{
	[Table("vVcsBuchungsdaten" , Schema="Amazon")]
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.6.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode()]
	public class VcsBuchungsdatenEntityBase: EntityBase
	{
		#region Fields
		protected int _userId;
		protected string _orderId;
		protected string _amazonRechnungsNr;
		protected string _transactionType;
		protected int _buchungsTyp;
		protected DateTime? _versanddatum;
		protected DateTime? _kaufdatum;
		protected string _sendungsId;
		protected string _transactionId;
		protected string _haendlerUstId;
		protected string _kauferUstId;
		protected string _rechnungsUrl;
		protected int? _status;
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

		[Column("cAmazonRechnungsNr" , TypeName="nvarchar")]
		[MaxLength(100)]
		public virtual string AmazonRechnungsNr
		{
			get { return Get(_amazonRechnungsNr, "AmazonRechnungsNr"); }
			set { Set(ref _amazonRechnungsNr, value, "AmazonRechnungsNr"); }
		}

		[Column("cTransactionType" , TypeName="nvarchar")]
		[MaxLength(50)]
		public virtual string TransactionType
		{
			get { return Get(_transactionType, "TransactionType"); }
			set { Set(ref _transactionType, value, "TransactionType"); }
		}

		[Column("nBuchungsTyp" , TypeName="int")]
		public virtual int BuchungsTyp
		{
			get { return Get(_buchungsTyp, "BuchungsTyp"); }
			set { Set(ref _buchungsTyp, value, "BuchungsTyp"); }
		}

		[Column("dVersanddatum" , TypeName="datetime")]
		public virtual DateTime? Versanddatum
		{
			get { return Get(_versanddatum, "Versanddatum"); }
			set { Set(ref _versanddatum, value, "Versanddatum"); }
		}

		[Column("dKaufdatum" , TypeName="datetime")]
		public virtual DateTime? Kaufdatum
		{
			get { return Get(_kaufdatum, "Kaufdatum"); }
			set { Set(ref _kaufdatum, value, "Kaufdatum"); }
		}

		[Column("cSendungsId" , TypeName="nvarchar")]
		[MaxLength(30)]
		public virtual string SendungsId
		{
			get { return Get(_sendungsId, "SendungsId"); }
			set { Set(ref _sendungsId, value, "SendungsId"); }
		}

		[Column("cTransactionId" , TypeName="nvarchar")]
		[MaxLength(30)]
		public virtual string TransactionId
		{
			get { return Get(_transactionId, "TransactionId"); }
			set { Set(ref _transactionId, value, "TransactionId"); }
		}

		[Column("cHaendlerUstId" , TypeName="nvarchar")]
		[MaxLength(30)]
		public virtual string HaendlerUstId
		{
			get { return Get(_haendlerUstId, "HaendlerUstId"); }
			set { Set(ref _haendlerUstId, value, "HaendlerUstId"); }
		}

		[Column("cKauferUstId" , TypeName="nvarchar")]
		[MaxLength(30)]
		public virtual string KauferUstId
		{
			get { return Get(_kauferUstId, "KauferUstId"); }
			set { Set(ref _kauferUstId, value, "KauferUstId"); }
		}

		[Column("cRechnungsUrl" , TypeName="nvarchar")]
		[MaxLength(500)]
		public virtual string RechnungsUrl
		{
			get { return Get(_rechnungsUrl, "RechnungsUrl"); }
			set { Set(ref _rechnungsUrl, value, "RechnungsUrl"); }
		}

		[Column("nStatus" , TypeName="int")]
		public virtual int? Status
		{
			get { return Get(_status, "Status"); }
			set { Set(ref _status, value, "Status"); }
		}
		#endregion

		/// <summary>
		/// Copies the current object to the specified object
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			var o = item as VcsBuchungsdatenEntityBase;
			if (o != null)
			{
				o._userId = _userId;
				o._orderId = _orderId;
				o._amazonRechnungsNr = _amazonRechnungsNr;
				o._transactionType = _transactionType;
				o._buchungsTyp = _buchungsTyp;
				o._versanddatum = _versanddatum;
				o._kaufdatum = _kaufdatum;
				o._sendungsId = _sendungsId;
				o._transactionId = _transactionId;
				o._haendlerUstId = _haendlerUstId;
				o._kauferUstId = _kauferUstId;
				o._rechnungsUrl = _rechnungsUrl;
				o._status = _status;
			}
		}
	}
}
