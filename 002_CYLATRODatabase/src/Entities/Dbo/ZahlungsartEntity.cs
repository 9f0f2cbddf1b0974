/*
 * Concrete entity for tZahlungsart whose Id reads kZahlungsart from a ZahlungsartKey object
 * instead of the base _id field. Setting Id wraps the value in a new key, and a key change marks
 * Id dirty.
 */
using System.ComponentModel.DataAnnotations.Schema;

using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.Dbo
{
    public class ZahlungsartEntity : ZahlungsartEntityBase
    {
        private CYLATRO.Data.Contracts.Keys.ZahlungsartKey _zahlungsartKey = new CYLATRO.Data.Contracts.Keys.ZahlungsartKey();

        public ZahlungsartEntity() { }

        /// <summary>
        /// PK der Zahlungsart
        /// </summary>
        public CYLATRO.Data.Contracts.Keys.ZahlungsartKey ZahlungsartKey
        {
            get { return this._zahlungsartKey; }
            set
            {
                // MarkDirty("Id") runs only when Set returns true, so Id is flagged through the
                // key it now lives in.
                if (base.Set(ref this._zahlungsartKey, value))
                {
                    this.MarkDirty("Id");
                }
            }
        }

        public override int Id
        {
            get { return this.ZahlungsartKey.kZahlungsart; }
            set { this.ZahlungsartKey = new CYLATRO.Data.Contracts.Keys.ZahlungsartKey(value); }
        }

        /// <summary>
        /// Copies the key too, as Id is held in it.
        /// </summary>
        protected override void CopyTo(ZahlungsartEntityBase entity)
        {
            base.CopyTo(entity);
            // The base copy moves only _id, which this Id getter ignores, so Id is assigned here
            // to rebuild the target's key.
            entity.Id = this.Id;
        }
    }
}
