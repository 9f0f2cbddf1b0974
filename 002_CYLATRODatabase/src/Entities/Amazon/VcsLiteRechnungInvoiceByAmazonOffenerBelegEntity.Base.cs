/*
 * Maps rows of Amazon.vVcsLiteRechnungInvoiceByAmazonOffenerBeleg to an entity holding an invoice
 * number, a user key and two optional UTC timestamps. Getters and setters defer to the inherited
 * Get and Set with the property name. CopyTo copies the four fields onto another instance of this
 * type or a subclass.
 */
using System;
using CYLATRO.Domain.Base;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Entities.Amazon
{
	/// <summary>
	/// VCS Rechnungen, die mit dem VIDR Report reingekommen sind, die bearbeitet werden müssen
	/// </summary>
	[System.ComponentModel.Description(@"VCS Rechnungen, die mit dem VIDR Report reingekommen sind, die bearbeitet werden müssen")]
	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[Table("vVcsLiteRechnungInvoiceByAmazonOffenerBeleg", Schema = "Amazon")]
	public class VcsLiteRechnungInvoiceByAmazonOffenerBelegEntityBase : EntityBase
	{
		protected string _invoiceNumber;
		protected int _userId;
		protected System.DateTime? _verarbeitetUtc;
		protected System.DateTime? _aktualisiertUtc;

		/// <summary>
		/// Allows up to 100 characters, unlike the 50-character TransactionID columns elsewhere in
		/// this namespace.
		/// </summary>
		[Column("InvoiceNumber", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string InvoiceNumber
		{
			get { return Get(_invoiceNumber, "InvoiceNumber"); }
			set { Set(ref _invoiceNumber, value, "InvoiceNumber"); }
		}

		[Column("kUser", TypeName = "int")]
		public virtual int UserId
		{
			get { return Get(_userId, "UserId"); }
			set { Set(ref _userId, value, "UserId"); }
		}

		[Column("dVerarbeitetUtc", TypeName = "datetime2")]
		public virtual System.DateTime? VerarbeitetUtc
		{
			get { return Get(_verarbeitetUtc, "VerarbeitetUtc"); }
			set { Set(ref _verarbeitetUtc, value, "VerarbeitetUtc"); }
		}

		[Column("dAktualisiertUtc", TypeName = "datetime2")]
		public virtual System.DateTime? AktualisiertUtc
		{
			get { return Get(_aktualisiertUtc, "AktualisiertUtc"); }
			set { Set(ref _aktualisiertUtc, value, "AktualisiertUtc"); }
		}

		/// <summary>
		/// A subclass instance such as VcsLiteRechnungInvoiceByAmazonOffenerBelegEntity passes the
		/// as-cast; null or any other type turns the call into a no-op.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as VcsLiteRechnungInvoiceByAmazonOffenerBelegEntityBase;
				if (entity != null)
				{
					CopyTo(entity);
				}
			}
		}

		/// <summary>
		/// The target's previous values are overwritten unconditionally, including with null
		/// timestamps or a null invoice number.
		/// </summary>
		protected virtual void CopyTo(VcsLiteRechnungInvoiceByAmazonOffenerBelegEntityBase entity)
		{
			entity._invoiceNumber = _invoiceNumber;
			entity._userId = _userId;
			entity._verarbeitetUtc = _verarbeitetUtc;
			entity._aktualisiertUtc = _aktualisiertUtc;
		}

		public VcsLiteRechnungInvoiceByAmazonOffenerBelegEntityBase() : base() { }
	}
}
