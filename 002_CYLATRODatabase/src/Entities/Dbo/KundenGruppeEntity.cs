/*
 * Applies the same pattern to the primary key: Id and KundenGruppeKey are two views of one value,
 * and changing Id through its override also signals that KundenGruppeKey changed.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Entities;
    using CYLATRO.Domain.Base;
    using cylatroTools.Attributes;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class KundenGruppeEntity : KundenGruppeEntityBase
    {
        public KundenGruppeKey KundenGruppeKey
        { 
            get  
            { 
                // Ids below zero, such as -5, give a key of 0.
                return new KundenGruppeKey(this.Id < 0 ? 0 : this.Id); 
            }
            set
            {
                // Assigning null stores Id 0.
                this.Set<int>((kKundenGruppe) => { this.Id = kKundenGruppe; }, this.Id, value?.kKundenGruppe ?? 0, "KundenGruppeKey");
            }
        }
        
        public override int Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                // The key notice fires only when Set returns true.
                if(this.Set<int>((id) => base.Id = id, base.Id, value, "Id"))
                {
                    this.OnPropertyChanged("KundenGruppeKey");
                }
            }
        }
    }
}
