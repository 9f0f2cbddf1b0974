/*
 * Exposes the customer-group foreign key both as a plain int and as a KundenGruppeKey, keeping the
 * two views in step: writes to either go through Set, and the int setter also raises a change
 * notice for the key.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Entities;
    using CYLATRO.Domain.Base;
    using cylatroTools.Attributes;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// In der Tabelle werden Attribute zu Kundengruppen gespeichert
    /// </summary>
    public partial class KundenGruppeAttributeEntity : KundenGruppeAttributeEntityBase
    {
        public KundenGruppeKey KundenGruppeKey
        { 
            get  
            { 
                // Negative ids read as 0; for example, KundenGruppeId -1 yields a key built from
                // 0.
                return new KundenGruppeKey(this.KundenGruppeId < 0 ? 0 : this.KundenGruppeId);
            }
            set
            {
                // A null key stores 0, and the write runs through the overriding KundenGruppeId
                // setter below.
                this.Set<int>((kKundenGruppe) => { this.KundenGruppeId = kKundenGruppe; }, this.KundenGruppeId, value?.kKundenGruppe ?? 0, "KundenGruppeKey");
            }
        }
        
        public override int KundenGruppeId
        {
            get
            {
                return base.KundenGruppeId;
            }
            set
            {
                if(this.Set<int>((id) => base.KundenGruppeId = id, base.KundenGruppeId, value, "KundenGruppeId"))
                {
                    this.OnPropertyChanged("KundenGruppeKey");
                }
            }
        }
    }
}
