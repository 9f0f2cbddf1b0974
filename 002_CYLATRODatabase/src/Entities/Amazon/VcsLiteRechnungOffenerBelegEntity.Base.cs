/*
 * Maps rows of Amazon.vVcsLiteRechnungOffenerBeleg to an entity with a transaction ID, a user key
 * and two optional UTC timestamps. All four properties route through the inherited Get and Set
 * with their own names. CopyTo copies the fields only onto instances of this type or types derived
 * from it.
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
	/// VCS-Lite Rechnungen, die bearbeitet werden müssen
	/// </summary>
	[System.ComponentModel.Description(@"VCS-Lite Rechnungen, die bearbeitet werden müssen")]
	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[Table("vVcsLiteRechnungOffenerBeleg", Schema = "Amazon")]
	public class VcsLiteRechnungOffenerBelegEntityBase : EntityBase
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
		/// kUser is exposed as UserId, a non-nullable int that defaults to 0.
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

		/// <summary>
		/// Nullable and mapped to datetime2, so a new instance reports null until a value is set.
		/// </summary>
		[Column("dAktualisiertUtc", TypeName = "datetime2")]
		public virtual System.DateTime? AktualisiertUtc
		{
			get { return Get(_aktualisiertUtc, "AktualisiertUtc"); }
			set { Set(ref _aktualisiertUtc, value, "AktualisiertUtc"); }
		}

		/// <summary>
		/// Skipped without error when item is null or not a VcsLiteRechnungOffenerBelegEntityBase.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as VcsLiteRechnungOffenerBelegEntityBase;
				if (entity != null)
				{
					CopyTo(entity);
				}
			}
		}

		/// <summary>
		/// Copies through the backing fields, so Set is never called on the target during the copy.
		/// </summary>
		protected virtual void CopyTo(VcsLiteRechnungOffenerBelegEntityBase entity)
		{
			entity._transactionID = _transactionID;
			entity._userId = _userId;
			entity._verarbeitetUtc = _verarbeitetUtc;
			entity._aktualisiertUtc = _aktualisiertUtc;
		}

		public VcsLiteRechnungOffenerBelegEntityBase() : base() { }
	}
}
