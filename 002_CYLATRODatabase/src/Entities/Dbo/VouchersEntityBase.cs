/*
 * Maps dbo.tVouchers rows to a change-tracked entity keyed by kVouchers. Each property routes
 * through the inherited Get and Set under its own name. Id, ZahlungsartId and ArtikelGutscheinId
 * are virtual, and VouchersEntity overrides them to work through key objects. The CopyTo pair
 * first filters the target by type, then copies the six backing fields directly.
 */
namespace CYLATRO.Database.Entities.Dbo {
	#region VouchersEntityBase

	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.ComponentModel.DataAnnotations.Schema.Table(@"tVouchers", Schema=@"dbo")]
	public partial class VouchersEntityBase: global::CYLATRO.Database.Entities.EntityBase {
		/// <summary>
		/// The key column is Identity, so the database assigns this value on insert and new
		/// instances carry 0 here until then.
		/// </summary>
		protected System.Int32 _id;
		protected System.String _name;
		/// <summary>
		/// Both link columns are nullable, so null stands for an empty column rather than a
		/// reference to row 0.
		/// </summary>
		protected System.Nullable<System.Int32> _zahlungsartId;
		protected System.Nullable<System.Int32> _artikelGutscheinId;
		/// <summary>
		/// A bool maps to the bit column and defaults to false on a new instance.
		/// </summary>
		protected System.Boolean _monatsuebergreifend;
		/// <summary>
		/// ApiTyp is stored as a plain int; nothing in this class restricts which values it may
		/// hold.
		/// </summary>
		protected System.Int32 _apiTyp;

		#region Properties

		/// <summary>
		/// Der Primärschlüssel einer Tabelle.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Key]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kVouchers", TypeName="int")]
		public virtual System.Int32 Id {
			get { return base.Get<System.Int32>(_id, nameof(Id)); }
			set { base.Set(ref _id, value, nameof(Id)); }
		}

		[global::System.ComponentModel.DataAnnotations.MaxLength(255)]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"cName", TypeName="varchar")]
		public virtual System.String Name {
			// Name maps to varchar, not nvarchar as the string columns of tVoucherEinloesungen do,
			// and this setter does not enforce MaxLength(255).
			get { return base.Get<System.String>(_name, nameof(Name)); }
			set { base.Set(ref _name, value, nameof(Name)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kZahlungsart", TypeName="int")]
		public virtual System.Nullable<System.Int32> ZahlungsartId {
			get { return base.Get<System.Nullable<System.Int32>>(_zahlungsartId, nameof(ZahlungsartId)); }
			set { base.Set(ref _zahlungsartId, value, nameof(ZahlungsartId)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kArtikelGutschein", TypeName="int")]
		public virtual System.Nullable<System.Int32> ArtikelGutscheinId {
			get { return base.Get<System.Nullable<System.Int32>>(_artikelGutscheinId, nameof(ArtikelGutscheinId)); }
			set { base.Set(ref _artikelGutscheinId, value, nameof(ArtikelGutscheinId)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"nMonatsuebergreifend", TypeName="bit")]
		public virtual System.Boolean Monatsuebergreifend {
			get { return base.Get<System.Boolean>(_monatsuebergreifend, nameof(Monatsuebergreifend)); }
			set { base.Set(ref _monatsuebergreifend, value, nameof(Monatsuebergreifend)); }
		}

		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"nApiTyp", TypeName="int")]
		public virtual System.Int32 ApiTyp {
			get { return base.Get<System.Int32>(_apiTyp, nameof(ApiTyp)); }
			set { base.Set(ref _apiTyp, value, nameof(ApiTyp)); }
		}
		#endregion

		#region constructor

		#endregion

		#region Copy methods

		/// <inheritdoc />
		protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item) {
			if (item != null) {
				// A null target or one of another type is skipped without error.
				if (item is VouchersEntityBase target) {
					this.CopyTo(target);
				}
			}
		}

		/// <summary>
		/// copies all properties of the current object to an object of type "VouchersEntity"
		/// </summary>
		/// <param name="entity">target object</param>
		protected virtual void CopyTo(VouchersEntityBase entity) {
			// Assigns backing fields directly, so no property setter and no Set call runs while
			// copying.
			entity._id = this._id;
			entity._name = this._name;
			entity._zahlungsartId = this._zahlungsartId;
			entity._artikelGutscheinId = this._artikelGutscheinId;
			entity._monatsuebergreifend = this._monatsuebergreifend;
			entity._apiTyp = this._apiTyp;
		}

		#endregion

		#region constraints

		/// <summary>
		/// Groups all constraint definitions
		/// </summary>
		public static class Constraints {

			/// <summary>
			/// Definition of PK_tVouchers - ([kVouchers]): 
			/// </summary>
			public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_tVouchers = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(nameof(PK_tVouchers), "kVouchers");

		}
		#endregion

	}
	#endregion
}
