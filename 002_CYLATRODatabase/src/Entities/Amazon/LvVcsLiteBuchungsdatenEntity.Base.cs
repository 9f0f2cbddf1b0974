using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Entities.Amazon
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode]
	[Table("lvVcsLiteBuchungsdaten", Schema="Amazon")]
	public class LvVcsLiteBuchungsdatenEntityBase : EntityBase
	{
		protected string _transactionID;
		protected string _orderID;
		protected int _userId;
		protected DateTime? _shippingDate;

		[Column("TransactionID", TypeName="nvarchar"), MaxLength(50)]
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

		[Column("OrderID", TypeName="nvarchar"), MaxLength(50)]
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

		[Column("kUser", TypeName="int")]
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

		[Column("ShippingDate", TypeName="datetime2")]
		public virtual DateTime? ShippingDate
		{
			get
			{
				return Get(_shippingDate, "ShippingDate");
			}

			set
			{
				Set(ref _shippingDate, value, "ShippingDate");
			}
		}


		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				LvVcsLiteBuchungsdatenEntityBase casted = item as LvVcsLiteBuchungsdatenEntityBase;
				if (casted != null)
				{
					this.CopyTo(casted);
				}
			}
		}

		protected virtual void CopyTo(LvVcsLiteBuchungsdatenEntityBase entity)
		{
			entity._transactionID = this._transactionID;
			entity._orderID = this._orderID;
			entity._userId = this._userId;
			entity._shippingDate = this._shippingDate;
		}
	}
}
