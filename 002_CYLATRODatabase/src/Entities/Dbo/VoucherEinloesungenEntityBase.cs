/*
 * Maps one row of dbo.tVoucherEinloesungen to a change-tracked entity. Each column attribute ties
 * a property to its column and SQL type. Every property reads and writes its protected backing
 * field through the inherited Get and Set helpers, passing its own name so the base class can tell
 * which property is touched. The CopyTo pair lets EntityBase copy state between instances: the
 * override filters the target by type, then the typed overload writes all eleven backing fields.
 * Constraints exposes the primary key definition by name for code that works with the table
 * structure.
 */
namespace CYLATRO.Database.Entities.Dbo {
	#region VoucherEinloesungenEntityBase

	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.ComponentModel.DataAnnotations.Schema.Table(@"tVoucherEinloesungen", Schema=@"dbo")]
	public partial class VoucherEinloesungenEntityBase: global::CYLATRO.Database.Entities.EntityBase {
		/// <summary>
		/// Backing fields are protected so the typed CopyTo can assign them on another instance of
		/// this class directly, without going through the property setters.
		/// </summary>
		protected System.Int32 _id;
		protected System.Int32 _auftragId;
		/// <summary>
		/// AuftragPositionId, ZahlungId, ZahlungGegenbuchungId and ZahlungsartId use
		/// Nullable&lt;int&gt;, so null stands for an empty column. AuftragId is a plain int and
		/// its field starts at 0 on a new instance.
		/// </summary>
		protected System.Nullable<System.Int32> _auftragPositionId;
		protected System.Nullable<System.Int32> _zahlungId;
		protected System.String _voucherId;
		protected System.String _usageId;
		/// <summary>
		/// Amount is decimal to match the SQL decimal column, which keeps currency values free of
		/// binary floating-point rounding.
		/// </summary>
		protected System.Decimal _amount;
		protected System.Boolean _storno;
		protected System.Nullable<System.Int32> _zahlungGegenbuchungId;
		/// <summary>
		/// This field is a non-nullable DateTime, so a new instance holds default(DateTime) until
		/// Eingeloest is assigned.
		/// </summary>
		protected System.DateTime _eingeloest;
		protected System.Nullable<System.Int32> _zahlungsartId;

		#region Properties

		/// <summary>
		/// Primary Key
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Key]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kVoucherEinloesungen", TypeName="int")]
		public virtual System.Int32 Id {
			// Id is marked Identity, so the database supplies the value on insert; the backing
			// field stays 0 on a new instance until then.
			get { return base.Get<System.Int32>(_id, nameof(Id)); }
			set { base.Set(ref _id, value, nameof(Id)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kAuftrag", TypeName="int")]
		public virtual System.Int32 AuftragId {
			get { return base.Get<System.Int32>(_auftragId, nameof(AuftragId)); }
			set { base.Set(ref _auftragId, value, nameof(AuftragId)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kAuftragPosition", TypeName="int")]
		public virtual System.Nullable<System.Int32> AuftragPositionId {
			get { return base.Get<System.Nullable<System.Int32>>(_auftragPositionId, nameof(AuftragPositionId)); }
			set { base.Set(ref _auftragPositionId, value, nameof(AuftragPositionId)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kZahlung", TypeName="int")]
		public virtual System.Nullable<System.Int32> ZahlungId {
			get { return base.Get<System.Nullable<System.Int32>>(_zahlungId, nameof(ZahlungId)); }
			set { base.Set(ref _zahlungId, value, nameof(ZahlungId)); }
		}

		/// <summary>
		/// MaxLength(255) is only an annotation here; this setter neither trims nor rejects longer
		/// strings, and the same holds for UsageId.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(255)]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"cVoucherId", TypeName="nvarchar")]
		public virtual System.String VoucherId {
			get { return base.Get<System.String>(_voucherId, nameof(VoucherId)); }
			set { base.Set(ref _voucherId, value, nameof(VoucherId)); }
		}

		[global::System.ComponentModel.DataAnnotations.MaxLength(255)]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"cUsageId", TypeName="nvarchar")]
		public virtual System.String UsageId {
			get { return base.Get<System.String>(_usageId, nameof(UsageId)); }
			set { base.Set(ref _usageId, value, nameof(UsageId)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"fAmount", TypeName="decimal")]
		public virtual System.Decimal Amount {
			get { return base.Get<System.Decimal>(_amount, nameof(Amount)); }
			set { base.Set(ref _amount, value, nameof(Amount)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"nStorno", TypeName="bit")]
		public virtual System.Boolean Storno {
			get { return base.Get<System.Boolean>(_storno, nameof(Storno)); }
			set { base.Set(ref _storno, value, nameof(Storno)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kZahlungGegenbuchung", TypeName="int")]
		public virtual System.Nullable<System.Int32> ZahlungGegenbuchungId {
			get { return base.Get<System.Nullable<System.Int32>>(_zahlungGegenbuchungId, nameof(ZahlungGegenbuchungId)); }
			set { base.Set(ref _zahlungGegenbuchungId, value, nameof(ZahlungGegenbuchungId)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"dEingeloest", TypeName="datetime")]
		public virtual System.DateTime Eingeloest {
			get { return base.Get<System.DateTime>(_eingeloest, nameof(Eingeloest)); }
			set { base.Set(ref _eingeloest, value, nameof(Eingeloest)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kZahlungsart", TypeName="int")]
		public virtual System.Nullable<System.Int32> ZahlungsartId {
			get { return base.Get<System.Nullable<System.Int32>>(_zahlungsartId, nameof(ZahlungsartId)); }
			set { base.Set(ref _zahlungsartId, value, nameof(ZahlungsartId)); }
		}
		#endregion

		#region constructor

		#endregion

		#region Copy methods

		/// <inheritdoc />
		protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item) {
			// A null target, or one that is not a VoucherEinloesungenEntityBase, is skipped
			// without error, so copying into an unrelated entity type does nothing.
			if (item != null) {
				if (item is VoucherEinloesungenEntityBase target) {
					// Because target is statically typed as VoucherEinloesungenEntityBase, this
					// call resolves to the more specific virtual overload below, which a derived
					// class can override to copy extra state.
					this.CopyTo(target);
				}
			}
		}

		/// <summary>
		/// copies all properties of the current object to an object of type "VoucherEinloesungenEntity"
		/// </summary>
		/// <param name="entity">target object</param>
		protected virtual void CopyTo(VoucherEinloesungenEntityBase entity) {
			// Fields are assigned directly, so none of the property setters or their Set calls run
			// during the copy. Strings are shared by reference, and since .NET strings are
			// immutable, a later assignment on either side replaces the value rather than altering
			// the other's.
			entity._id = this._id;
			entity._auftragId = this._auftragId;
			entity._auftragPositionId = this._auftragPositionId;
			entity._zahlungId = this._zahlungId;
			entity._voucherId = this._voucherId;
			entity._usageId = this._usageId;
			entity._amount = this._amount;
			entity._storno = this._storno;
			entity._zahlungGegenbuchungId = this._zahlungGegenbuchungId;
			entity._eingeloest = this._eingeloest;
			entity._zahlungsartId = this._zahlungsartId;
		}

		#endregion

		#region constraints

		/// <summary>
		/// Groups all constraint definitions
		/// </summary>
		public static class Constraints {

			/// <summary>
			/// Definition of PK_dbo_tVoucherEinloesungen - ([kVoucherEinloesungen]): 
			/// </summary>
			public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tVoucherEinloesungen = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(nameof(PK_dbo_tVoucherEinloesungen), "kVoucherEinloesungen");

		}
		#endregion

	}
	#endregion
}
