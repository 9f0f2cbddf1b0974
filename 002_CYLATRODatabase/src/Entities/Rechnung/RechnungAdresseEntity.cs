/*
 * Backs the RechnungId and KundeId columns with typed keys. The id setters build keys and the
 * getters read them back. A changed key marks its id property dirty.
 */
using System;
using CYLATRO.Database.Structure;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Rechnung
{
    public class RechnungAdresseEntity: RechnungAdresseEntityBase
	{
		private RechnungKey _rechnungKey;
		public RechnungKey RechnungKey
		{
			get => this._rechnungKey;
			set
			{
				// MarkDirty runs only when Set reports a change, so the overridden RechnungId is
				// flagged even though the base field is never written.
				if (this.Set(ref _rechnungKey, value, "RechnungKey")) this.MarkDirty(nameof(RechnungId));
			}
		}
		private KundeKey _kundeKey;
		public KundeKey KundeKey
		{
			get => this._kundeKey;
			set
			{
				if (this.Set(ref _kundeKey, value, "KundeKey")) this.MarkDirty(nameof(KundeId));
			}
		}

		public override  Int32 RechnungId
		{
			// A missing key reads as 0.
			get { return this.RechnungKey?.kRechnung ?? 0; }
			set { this.RechnungKey = new RechnungKey(value); }
		}

		public override  Int32? KundeId
		{
			get { return this.KundeKey?.kKunde; }
			set { this.KundeKey = (value.HasValue) ? new KundeKey(value.Value) : null; }
		}
    }
}
