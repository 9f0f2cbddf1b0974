/*
 * Maps rows of Amazon.vVcsLiteGutschriftInvoiceByAmazonOffenerBeleg to an entity holding an
 * invoice number instead of a transaction ID, plus a user key and two optional UTC timestamps.
 * Properties go through the inherited Get and Set with their own names. CopyTo copies the four
 * fields onto an instance of this type.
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
	/// VCS Gutschriften, die mit dem VIDR Report reingekommen sind, die bearbeitet werden müssen
	/// </summary>
	[System.ComponentModel.Description(@"VCS Gutschriften, die mit dem VIDR Report reingekommen sind, die bearbeitet werden müssen")]
	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[Table("vVcsLiteGutschriftInvoiceByAmazonOffenerBeleg", Schema = "Amazon")]
	public class VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntityBase : EntityBase
	{
		protected string _invoiceNumber;
		protected int _userId;
		protected System.DateTime? _verarbeitetUtc;
		protected System.DateTime? _aktualisiertUtc;

		/// <summary>
		/// InvoiceNumber allows up to 100 characters, twice the 50 given to the TransactionID
		/// columns of the sibling entities in this namespace.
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
		/// Does nothing when item is null or the as-cast fails, for example when item belongs to a
		/// different entity type; no exception is raised.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntityBase;
				if (entity != null)
				{
					CopyTo(entity);
				}
			}
		}

		/// <summary>
		/// Copies by assignment to the protected fields, so the string is shared by reference and
		/// Set is not invoked on the target.
		/// </summary>
		protected virtual void CopyTo(VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntityBase entity)
		{
			entity._invoiceNumber = _invoiceNumber;
			entity._userId = _userId;
			entity._verarbeitetUtc = _verarbeitetUtc;
			entity._aktualisiertUtc = _aktualisiertUtc;
		}

		public VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntityBase() : base() { }
	}
}
