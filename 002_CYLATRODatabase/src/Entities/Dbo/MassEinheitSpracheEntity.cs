/*
 * Gives a unit-language row typed keys for its unit and language columns on top of the integer
 * ids. The key setters write through the overriding id properties, and each id change that Set
 * reports raises a notice for the related key, so bindings on either form stay current.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using cylatroTools.Attributes;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    using CYLATRO.Data.Contracts.Keys;
	
    /// <summary>
    /// Entity MassEinheitSpracheEntity
    /// </summary>
    public class MassEinheitSpracheEntity : MassEinheitSpracheEntityBase
    {
        #region simple properties

        #region MassEinheitKey

        public MassEinheitKey MassEinheitKey
        {
            // The unit id is wrapped unchanged, while the language key below maps 0 to -1.
            get { return new MassEinheitKey(this.MassEinheitId); }
            set { this.Set(kEinheit => this.MassEinheitId = kEinheit, this.MassEinheitId, (value?.kMassEinheit ?? 0), "MassEinheitKey"); }
        }
        #endregion

        #region SpracheKey

        public SpracheKey SpracheKey
        {
            get { return new SpracheKey(this.SpracheId == 0 ? -1 : this.SpracheId); }
            // A null key writes 0, so SpracheKey then reads back as -1.
            set { this.Set(kSprache => this.SpracheId = kSprache, this.SpracheId, (value?.kSprache ?? 0), "SpracheKey"); }
        }
        #endregion

        #region MassEinheitId

        public override int MassEinheitId
        {
            get { return base.MassEinheitId; }
            set
            {
                // MassEinheitKey is announced only when Set returns true for the new id.
                if (this.Set(id => base.MassEinheitId = id, base.MassEinheitId, value, "MassEinheitId"))
                {
                    this.OnPropertyChanged("MassEinheitKey");
                }
            }
        }
        #endregion

        #region SpracheId

        public override int SpracheId
        {
            get { return base.SpracheId; }
            set
            {
                // As with the unit id, SpracheKey is announced only when Set returns true.
                if (this.Set(id => base.SpracheId = id, base.SpracheId, value, "SpracheId"))
                {
                    this.OnPropertyChanged("SpracheKey");
                }
            }
        }
        #endregion

        #endregion
    }
}
