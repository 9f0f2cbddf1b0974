/*
 * Maps rows of Amazon.vVcsLiteGutschriftErneuterUpload to an entity holding a transaction ID, a
 * user key and two optional UTC timestamps. Every property reads through the inherited Get and
 * writes through Set, passing its own name, so EntityBase governs access. The CopyTo pair
 * duplicates all four fields onto another instance of this type.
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
	[Table("vVcsLiteGutschriftErneuterUpload", Schema = "Amazon")]
	public class VcsLiteGutschriftErneuterUploadEntityBase : EntityBase
	{
		protected string _transactionID;
		protected int _userId;
		protected System.DateTime? _verarbeitetUtc;
		protected System.DateTime? _aktualisiertUtc;

		[Column("TransactionID", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string TransactionID
		{
			get { return Get(_transactionID, "TransactionID"); }
			set { Set(ref _transactionID, value, "TransactionID"); }
		}

		/// <summary>
		/// The column kUser surfaces as UserId; as a non-nullable int it reads 0 until assigned.
		/// </summary>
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
		/// A null item, or one that is neither this type nor derived from it, is skipped without
		/// error; otherwise the typed overload runs.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as VcsLiteGutschriftErneuterUploadEntityBase;
				if (entity != null)
				{
					CopyTo(entity);
				}
			}
		}

		/// <summary>
		/// Writes the target's backing fields directly, bypassing Set; a derived class may override
		/// this virtual overload to copy more fields.
		/// </summary>
		protected virtual void CopyTo(VcsLiteGutschriftErneuterUploadEntityBase entity)
		{
			entity._transactionID = _transactionID;
			entity._userId = _userId;
			entity._verarbeitetUtc = _verarbeitetUtc;
			entity._aktualisiertUtc = _aktualisiertUtc;
		}

		public VcsLiteGutschriftErneuterUploadEntityBase() : base() { }
	}
}
