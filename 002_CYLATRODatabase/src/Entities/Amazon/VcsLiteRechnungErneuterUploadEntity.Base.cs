/*
 * Maps rows of Amazon.vVcsLiteRechnungErneuterUpload to an entity with a transaction ID, a user
 * key and two optional UTC timestamps. Property access goes through the inherited Get and Set,
 * each given the property name. The CopyTo pair transfers all four fields to another instance of
 * this type.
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
	/// VCS-Lite Rechnungen, die erneut hochgeladen werden müssen
	/// </summary>
	[System.ComponentModel.Description(@"VCS-Lite Rechnungen, die erneut hochgeladen werden müssen")]
	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[Table("vVcsLiteRechnungErneuterUpload", Schema = "Amazon")]
	public class VcsLiteRechnungErneuterUploadEntityBase : EntityBase
	{
		protected string _transactionID;
		protected int _userId;
		protected System.DateTime? _verarbeitetUtc;
		protected System.DateTime? _aktualisiertUtc;

		/// <summary>
		/// The 50-character limit matches the nvarchar column; TransactionID is null on a new
		/// instance until assigned.
		/// </summary>
		[Column("TransactionID", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string TransactionID
		{
			get { return Get(_transactionID, "TransactionID"); }
			set { Set(ref _transactionID, value, "TransactionID"); }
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
		/// Checks for null and for items of unrelated types before calling the typed overload,
		/// which would otherwise dereference a null target.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as VcsLiteRechnungErneuterUploadEntityBase;
				if (entity != null)
				{
					CopyTo(entity);
				}
			}
		}

		/// <summary>
		/// Direct field assignment leaves Set out of the copy; a subclass can override this virtual
		/// overload to copy extra fields.
		/// </summary>
		protected virtual void CopyTo(VcsLiteRechnungErneuterUploadEntityBase entity)
		{
			entity._transactionID = _transactionID;
			entity._userId = _userId;
			entity._verarbeitetUtc = _verarbeitetUtc;
			entity._aktualisiertUtc = _aktualisiertUtc;
		}

		public VcsLiteRechnungErneuterUploadEntityBase() : base() { }
	}
}
