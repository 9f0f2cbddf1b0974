/*
 * Maps dbo.tWaehrung rows, which hold currencies according to the table's Description attribute,
 * to a change-tracked entity. Besides the column mapping, DisplayName and Description attributes
 * carry German captions and texts for anything that reads component-model metadata. Every property
 * goes through the inherited Get and Set under its own name. The CopyTo pair copies all ten
 * backing fields to another instance of this type. WaehrungEntity overrides Id to keep its derived
 * key in step.
 */
namespace CYLATRO.Database.Entities.Dbo {
	#region WaehrungEntityBase
	[global::System.ComponentModel.Description(@"Diese Tabelle verwaltet die verschiedenden Währungen.")]
	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.ComponentModel.DataAnnotations.Schema.Table(@"tWaehrung", Schema=@"dbo")]
	public partial class WaehrungEntityBase: global::CYLATRO.Database.Entities.EntityBase {
		/// <summary>
		/// The key column is marked Computed rather than Identity, so the framework treats the
		/// value as generated by the database on insert and on update.
		/// </summary>
		protected System.Int32 _id;
		protected System.String _name;
		protected System.String _nameHTML;
		/// <summary>
		/// The column text names 1 as the default factor, but nothing in this class initialises the
		/// field, so a new instance starts at 0.
		/// </summary>
		protected System.Decimal _faktor;
		protected System.String _eAMapping;
		/// <summary>
		/// This tinyint flag is held as a byte, not a bool, so any value from 0 to 255 can be
		/// written; the rule that exactly one currency is the default is not checked here.
		/// </summary>
		protected System.Byte _standard;
		/// <summary>
		/// Nullable byte: null, 0 and other values are all storable, and nothing in this class
		/// tells them apart.
		/// </summary>
		protected System.Nullable<System.Byte> _vorBetrag;
		/// <summary>
		/// Both separators are char(1) columns held as strings; MaxLength(1) is metadata only, and
		/// the setters do not shorten longer input.
		/// </summary>
		protected System.String _trennzeichenCent;
		protected System.String _trennzeichenTausend;
		/// <summary>
		/// The timestamp is nullable, so null means no update time has been recorded.
		/// </summary>
		protected System.Nullable<System.DateTime> _aktualisiert;

		#region Properties

		/// <summary>
		/// Primärschlüssel der Tabelle
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Key]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Computed)]
		[global::System.ComponentModel.Description(@"Primärschlüssel der Tabelle")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"kWaehrung", TypeName="int")]
		public virtual System.Int32 Id {
			// WaehrungEntity reads and writes the id through this base accessor, so its override
			// adds the key notification on top of this Set.
			get { return base.Get<System.Int32>(_id, nameof(Id)); }
			set { base.Set(ref _id, value, nameof(Id)); }
		}

		/// <summary>
		/// Enthält den Namen der Währung.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(20)]
		[global::System.ComponentModel.DisplayName(@"Name")]
		[global::System.ComponentModel.Description(@"Enthält den Namen der Währung.")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"cName", TypeName="nvarchar")]
		public virtual System.String Name {
			get { return base.Get<System.String>(_name, nameof(Name)); }
			set { base.Set(ref _name, value, nameof(Name)); }
		}

		/// <summary>
		/// Enthält den HTML Namen (Bspw.:  € ).
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(255)]
		[global::System.ComponentModel.Description(@"Enthält den HTML Namen (Bspw.:  &euro; ).")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"cNameHTML", TypeName="nvarchar")]
		public virtual System.String NameHTML {
			// The HTML form, such as the &euro; entity given in the Description, is stored
			// verbatim; nothing here encodes or decodes it.
			get { return base.Get<System.String>(_nameHTML, nameof(NameHTML)); }
			set { base.Set(ref _nameHTML, value, nameof(NameHTML)); }
		}

		/// <summary>
		/// Enthält den Umrechnungsfaktor zur aktuellen Währung. Der Standardwert beträgt 1.
		/// </summary>
		[global::System.ComponentModel.DisplayName(@"Umrechnungsfaktor")]
		[global::System.ComponentModel.Description(@"Enthält den Umrechnungsfaktor zur aktuellen Währung. Der Standardwert beträgt 1.")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"fFaktor", TypeName="decimal")]
		public virtual System.Decimal Faktor {
			get { return base.Get<System.Decimal>(_faktor, nameof(Faktor)); }
			set { base.Set(ref _faktor, value, nameof(Faktor)); }
		}

		/// <summary>
		/// Mapping der Währung zu den Währungen von Ebay und Amazon
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(20)]
		[global::System.ComponentModel.DisplayName(@"ISO")]
		[global::System.ComponentModel.Description(@"Mapping der Währung zu den Währungen von Ebay und Amazon")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"cEAMapping", TypeName="nvarchar")]
		public virtual System.String EAMapping {
			// DisplayName shows this column as ISO although it is named cEAMapping; the value is
			// stored as given, up to 20 characters by annotation.
			get { return base.Get<System.String>(_eAMapping, nameof(EAMapping)); }
			set { base.Set(ref _eAMapping, value, nameof(EAMapping)); }
		}

		/// <summary>
		/// Enthält eine Flag-Markierung ob die jeweilige Währung die aktuelle Wärhung ist. Genau eine Wärhung muss diese Markierung besitzen.
		/// </summary>
		[global::System.ComponentModel.DisplayName(@"Standard")]
		[global::System.ComponentModel.Description(@"Enthält eine Flag-Markierung ob die jeweilige Währung die aktuelle Wärhung ist. Genau eine Wärhung muss diese Markierung besitzen.")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"nStandard", TypeName="tinyint")]
		public virtual System.Byte Standard {
			// Being a byte, the flag is compared numerically, for example Standard == 1, not
			// treated as true or false.
			get { return base.Get<System.Byte>(_standard, nameof(Standard)); }
			set { base.Set(ref _standard, value, nameof(Standard)); }
		}

		/// <summary>
		/// Enthält eine Markierung, ob die jeweilige Währung vor der Standardwährung gelistet werden soll. Dieses Markierung sollte nicht bei der Standardwährung gesetzt werden.
		/// </summary>
		[global::System.ComponentModel.Description(@"Enthält eine Markierung, ob die jeweilige Währung vor der Standardwährung gelistet werden soll. Dieses Markierung sollte nicht bei der Standardwährung gesetzt werden.")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"nVorBetrag", TypeName="tinyint")]
		public virtual System.Nullable<System.Byte> VorBetrag {
			get { return base.Get<System.Nullable<System.Byte>>(_vorBetrag, nameof(VorBetrag)); }
			set { base.Set(ref _vorBetrag, value, nameof(VorBetrag)); }
		}

		/// <summary>
		/// Enthält das Trennzeichen für Centbeträge. 
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(1)]
		[global::System.ComponentModel.Description(@"Enthält das Trennzeichen für Centbeträge. ")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"cTrennzeichenCent", TypeName="char")]
		public virtual System.String TrennzeichenCent {
			get { return base.Get<System.String>(_trennzeichenCent, nameof(TrennzeichenCent)); }
			set { base.Set(ref _trennzeichenCent, value, nameof(TrennzeichenCent)); }
		}

		/// <summary>
		/// Enthält das Tausendertrennzeichen.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(1)]
		[global::System.ComponentModel.Description(@"Enthält das Tausendertrennzeichen.")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"cTrennzeichenTausend", TypeName="char")]
		public virtual System.String TrennzeichenTausend {
			get { return base.Get<System.String>(_trennzeichenTausend, nameof(TrennzeichenTausend)); }
			set { base.Set(ref _trennzeichenTausend, value, nameof(TrennzeichenTausend)); }
		}

		/// <summary>
		/// Enthält das Datum wann zuletzt aktualisiert wurde.
		/// </summary>
		[global::System.ComponentModel.DisplayName(@"Letzte Aktualisierung")]
		[global::System.ComponentModel.Description(@"Enthält das Datum wann zuletzt aktualisiert wurde.")]
		[global::System.ComponentModel.DataAnnotations.Schema.Column(@"dAktualisiert", TypeName="datetime")]
		public virtual System.Nullable<System.DateTime> Aktualisiert {
			get { return base.Get<System.Nullable<System.DateTime>>(_aktualisiert, nameof(Aktualisiert)); }
			set { base.Set(ref _aktualisiert, value, nameof(Aktualisiert)); }
		}
		#endregion

		#region constructor

		#endregion

		#region Copy methods

		/// <inheritdoc />
		protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item) {
			if (item != null) {
				// A null target or one of another type is ignored without error.
				if (item is WaehrungEntityBase target) {
					this.CopyTo(target);
				}
			}
		}

		/// <summary>
		/// copies all properties of the current object to an object of type "WaehrungEntity"
		/// </summary>
		/// <param name="entity">target object</param>
		protected virtual void CopyTo(WaehrungEntityBase entity) {
			// Fields are copied directly, so no setter runs and WaehrungEntity's Id override never
			// raises its WaehrungKey notification for the copied id.
			entity._id = this._id;
			entity._name = this._name;
			entity._nameHTML = this._nameHTML;
			entity._faktor = this._faktor;
			entity._eAMapping = this._eAMapping;
			entity._standard = this._standard;
			entity._vorBetrag = this._vorBetrag;
			entity._trennzeichenCent = this._trennzeichenCent;
			entity._trennzeichenTausend = this._trennzeichenTausend;
			entity._aktualisiert = this._aktualisiert;
		}

		#endregion

		#region constraints

		/// <summary>
		/// Groups all constraint definitions
		/// </summary>
		public static class Constraints {

			/// <summary>
			/// Definition of PK_dbo_tWaehrung - ([kWaehrung]): 
			/// </summary>
			public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tWaehrung = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(nameof(PK_dbo_tWaehrung), "kWaehrung");

		}
		#endregion

	}
	#endregion
}
