/*
 * Backs VouchersId with a typed VouchersKey. The key setter marks VouchersId dirty when Set
 * reports a change, and the id reads 0 while no key is set.
 */
namespace CYLATRO.Database.Entities.Dbo {
	#region VouchersTokenEntity

	/// <inheritdoc />
	public partial class VouchersTokenEntity: global::CYLATRO.Database.Entities.Dbo.VouchersTokenEntityBase {
		private global::CYLATRO.Data.Contracts.Keys.VouchersKey _vouchersKey;

		public global::CYLATRO.Data.Contracts.Keys.VouchersKey VouchersKey {
			get { return this._vouchersKey; }
			set {
				var changed = this.Set(ref this._vouchersKey, value);
				if (changed) {
					this.MarkDirty(nameof(this.VouchersId));
				}
			}
		}

		/// <inheritdoc />
		public override System.Int32 VouchersId {
			// Setting the id always builds a fresh key, even for 0.
			get { return this.VouchersKey?.kVouchers ?? 0; }
			set {
				this.VouchersKey = new global::CYLATRO.Data.Contracts.Keys.VouchersKey(value);
			}
		}

	}
	#endregion
}
