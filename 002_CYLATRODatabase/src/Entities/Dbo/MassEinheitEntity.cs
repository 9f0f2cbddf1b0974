/*
 * Pairs the unit's integer primary key with a typed key object, so code can bind to either one and
 * still see changes to both.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using cylatroTools.Attributes;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    using CYLATRO.Data.Contracts.Keys;
	
    /// <summary>
    /// Diese Tabelle ordnet Einheitenkürzel Einheiten zu an (bspw.: Meter = m).
    /// </summary>
    public class MassEinheitEntity : MassEinheitEntityBase
    {
        #region simple properties

        #region MassEinheitKey

        public MassEinheitKey MassEinheitKey
        {
            // The id is wrapped unchanged, so an id of 0 or a negative id becomes a key as it is.
            get { return new MassEinheitKey(this.Id); }
            // A null key writes 0. The write goes through the overriding Id below, which then also
            // announces MassEinheitKey.
            set { this.Set(kEinheit => this.Id = kEinheit, this.Id, (value?.kMassEinheit ?? 0), "MassEinheitKey"); }
        }
        #endregion

        #region Id

        public override int Id
        {
            get { return base.Id; }
            set
            {
                if (this.Set(id => base.Id = id, base.Id, value, "Id"))
                {
                    this.OnPropertyChanged("MassEinheitKey");
                }
            }
        }
        #endregion

        #endregion
    }
}
