/*
 * Exposes the two key columns of a group-language row as typed key objects and keeps them in step
 * with the plain integer ids. Writing a key writes the id through the overriding property, and
 * changing an id raises a change notice for the matching key.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using cylatroTools.Attributes;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    using CYLATRO.Data.Contracts.Keys;
	
    /// <summary>
    /// Entity KundenGruppeSpracheEntity
    /// </summary>
    public class KundenGruppeSpracheEntity : KundenGruppeSpracheEntityBase
    {
        #region simple properties

        #region KundenGruppeKey

        public KundenGruppeKey KundenGruppeKey
        {
            // A negative group id reads as key 0; for example, an id of -3 gives a key of 0.
            get { return new KundenGruppeKey(this.KundenGruppeId < 0 ? 0 : this.KundenGruppeId); }
            set { this.Set(kKundenGruppe => this.KundenGruppeId = kKundenGruppe, this.KundenGruppeId, (value?.kKundenGruppe ?? 0), "KundenGruppeKey"); }
        }
        #endregion

        #region SpracheKey

        public SpracheKey SpracheKey
        {
            // An unset language id of 0 reads as key -1. A null key written below stores 0, which
            // then reads back as -1.
            get { return new SpracheKey(this.SpracheId == 0 ? -1 : this.SpracheId); }
            set { this.Set(kSprache => this.SpracheId = kSprache, this.SpracheId, (value?.kSprache ?? 0), "SpracheKey"); }
        }
        #endregion

        #region KundenGruppeId

        public override int KundenGruppeId
        {
            get { return base.KundenGruppeId; }
            set
            {
                // The dependent key is announced only when Set returns true for the new id.
                if (this.Set(id => base.KundenGruppeId = id, base.KundenGruppeId, value, "KundenGruppeId"))
                {
                    this.OnPropertyChanged("KundenGruppeKey");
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
