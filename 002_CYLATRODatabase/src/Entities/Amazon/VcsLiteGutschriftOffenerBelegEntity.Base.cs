/*
 * Maps rows of Amazon.vVcsLiteGutschriftOffenerBeleg to an entity with a transaction ID, a user
 * key and two optional UTC timestamps. It has the same shape as
 * VcsLiteGutschriftErneuterUploadEntityBase but is a separate type bound to another table. Reads
 * and writes pass through the inherited Get and Set, and CopyTo moves all four fields to another
 * instance of this type.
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
	/// VCS-Lite Gutschriften, die bearbeitet werden müssen
	/// </summary>
	[System.ComponentModel.Description(@"VCS-Lite Gutschriften, die bearbeitet werden müssen")]
	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[Table("vVcsLiteGutschriftOffenerBeleg", Schema = "Amazon")]
	public class VcsLiteGutschriftOffenerBelegEntityBase : EntityBase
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
		/// Nothing here constrains kUser; a new instance holds 0 until the property is set.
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
		/// Because of the as-cast, a VcsLiteGutschriftErneuterUploadEntityBase target is ignored
		/// despite having identical fields, since the two types do not derive from each other.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as VcsLiteGutschriftOffenerBelegEntityBase;
				if (entity != null)
				{
					CopyTo(entity);
				}
			}
		}

		/// <summary>
		/// Field-by-field assignment: nullable dates copy their value, and a null timestamp
		/// overwrites whatever the target held.
		/// </summary>
		protected virtual void CopyTo(VcsLiteGutschriftOffenerBelegEntityBase entity)
		{
			entity._transactionID = _transactionID;
			entity._userId = _userId;
			entity._verarbeitetUtc = _verarbeitetUtc;
			entity._aktualisiertUtc = _aktualisiertUtc;
		}

		public VcsLiteGutschriftOffenerBelegEntityBase() : base() { }
	}
}
