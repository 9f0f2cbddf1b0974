/*
 * Replaces the integer ids for Vouchers, payment type and gift article with typed key objects.
 * Each key property stores its own field and, when Set reports a change, marks the matching id
 * column dirty. The overridden id properties read from and write through these keys rather than
 * the base backing fields.
 */
using CYLATRO.Keys;

namespace CYLATRO.Database.Entities.Dbo {
	#region VouchersEntity

	/// <inheritdoc />
	public partial class VouchersEntity: global::CYLATRO.Database.Entities.Dbo.VouchersEntityBase {
		private global::CYLATRO.Data.Contracts.Keys.VouchersKey _vouchersKey;
		private global::CYLATRO.Data.Contracts.Keys.ZahlungsartKey _zahlungsartKey;
		private global::CYLATRO.Data.Contracts.Keys.ArtikelKey _artikelGutscheinKey;

		public global::CYLATRO.Data.Contracts.Keys.VouchersKey VouchersKey {
			get { return this._vouchersKey; }
			set {
				// Id has no store of its own here, so it is flagged dirty only when Set reports
				// that the key reference actually changed.
				var changed = this.Set(ref this._vouchersKey, value);
				if (changed) {
					this.MarkDirty(nameof(this.Id));
				}
			}
		}

		/// <inheritdoc />
		public override System.Int32 Id {
			// A missing key reads as 0. Any assigned value, including 0, builds a new VouchersKey,
			// so after assignment Id reads back the value that was set.
			get { return this.VouchersKey?.kVouchers ?? 0; }
			set {
				this.VouchersKey = new global::CYLATRO.Data.Contracts.Keys.VouchersKey(value);
			}
		}

		public global::CYLATRO.Data.Contracts.Keys.ZahlungsartKey ZahlungsartKey {
			get { return this._zahlungsartKey; }
			set {
				var changed = this.Set(ref this._zahlungsartKey, value);
				if (changed) {
					this.MarkDirty(nameof(this.ZahlungsartId));
				}
			}
		}

		/// <inheritdoc />
		public override System.Nullable<System.Int32> ZahlungsartId {
			// IsNullOrNew folds both a missing key and a key it treats as new into null; only
			// other keys yield their kZahlungsart. ArtikelGutscheinId below follows the same
			// pattern with kArtikel.
			get { return this.ZahlungsartKey.IsNullOrNew() ? (System.Nullable<System.Int32>)null : this.ZahlungsartKey.kZahlungsart; }
			set {
				// Null clears the key instead of storing a key for 0, which keeps the column
				// nullable end to end.
				this.ZahlungsartKey = value.HasValue ? new global::CYLATRO.Data.Contracts.Keys.ZahlungsartKey(value.Value) : null;
			}
		}

		public global::CYLATRO.Data.Contracts.Keys.ArtikelKey ArtikelGutscheinKey {
			get { return this._artikelGutscheinKey; }
			set {
				var changed = this.Set(ref this._artikelGutscheinKey, value);
				if (changed) {
					this.MarkDirty(nameof(this.ArtikelGutscheinId));
				}
			}
		}

		/// <inheritdoc />
		public override System.Nullable<System.Int32> ArtikelGutscheinId {
			get { return this.ArtikelGutscheinKey.IsNullOrNew() ? (System.Nullable<System.Int32>)null : this.ArtikelGutscheinKey.kArtikel; }
			set {
				this.ArtikelGutscheinKey = value.HasValue ? new global::CYLATRO.Data.Contracts.Keys.ArtikelKey(value.Value) : null;
			}
		}

	}
	#endregion
}
