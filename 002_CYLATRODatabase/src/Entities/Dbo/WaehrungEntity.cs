/*
 * Exposes the currency id both as an int and as a WaehrungKey derived from it, and raises a change
 * notification for the key whenever the id changes.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    #region WaehrungEntity

    /// <inheritdoc />
    public partial class WaehrungEntity
        : global::CYLATRO.Database.Entities.Dbo.WaehrungEntityBase
    {
        /// <inheritdoc />
        public global::CYLATRO.Data.Contracts.Keys.WaehrungKey WaehrungKey
        {
            // A new key is built on every read: Id 7 gives new WaehrungKey(7), while 0 or a
            // negative id gives an empty key.
            get => this.Id > 0
                ? new global::CYLATRO.Data.Contracts.Keys.WaehrungKey(this.Id)
                : new global::CYLATRO.Data.Contracts.Keys.WaehrungKey();
            // A null key sets Id to 0, and that write goes through the Id override below.
            set => this.Set(kWaehrung => this.Id = kWaehrung, this.Id, value?.kWaehrung ?? 0);
        }

        /// <inheritdoc />
        public override System.Int32 Id
        {
            get => base.Id;
            set
            {
                // WaehrungKey is computed from Id, so its change is announced only when Set
                // reports that the id really changed.
                if (this.Set(id => base.Id = id, base.Id, value))
                {
                    this.OnPropertyChanged("WaehrungKey");
                }
            }
        }
    }

    #endregion
}
