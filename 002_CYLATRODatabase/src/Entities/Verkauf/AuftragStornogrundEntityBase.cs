namespace CYLATRO.Database.Entities.Verkauf
{
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;
    using CYLATRO.Domain.Base;
    using CYLATRO.Shared.Extensions;

    [Table("tAuftragStornogrund", Schema = "Verkauf")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public class AuftragStornogrundEntityBase : EntityBase
    {
        // variable definitions
        protected int _id;
        
        protected string _stornogrund;
        
        protected int _amazonMapping;
        
        protected string _scxMapping;
        
        protected bool _istKommentarErforderlich;
        
        #region Constraints

        public static class Constraints
        {
            public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_Verkauf_tAuftragStornogrund = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_Verkauf_tAuftragStornogrund", new string[] {"kAuftragStornogrund"});
        }

        #endregion
        
        
        [Column("kAuftragStornogrund", TypeName="int")]
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get
            {
                return Get<int>(this._id, "Id");
            }
            set
            {
                Set<int>(ref this._id, value, "Id");
            }
        }
        
        [Column("cStornogrund", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual string Stornogrund
        {
            get
            {
                return Get<string>(this._stornogrund, "Stornogrund");
            }
            set
            {
                Set<string>(ref this._stornogrund, value, "Stornogrund");
            }
        }
        
        [Column("nAmazonMapping", TypeName="int")]
        public virtual int AmazonMapping
        {
            get
            {
                return Get<int>(this._amazonMapping, "AmazonMapping");
            }
            set
            {
                Set<int>(ref this._amazonMapping, value, "AmazonMapping");
            }
        }
        
        [Column("cScxMapping", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual string ScxMapping
        {
            get
            {
                return Get<string>(this._scxMapping, "ScxMapping");
            }
            set
            {
                Set<string>(ref this._scxMapping, value, "ScxMapping");
            }
        }
        
        /// <summary>
        /// Gibt an, ob bei Auswahl des Stornogrunds ein zusätzlicher Kommentar
        /// verpflichtend ist. (0 = Kommentar optional, 1 = Kommentar
        /// verpflichtend)
        /// </summary>
        [Column("nIstKommentarErforderlich", TypeName="bit")]
        [global::System.ComponentModel.Description("Gibt an, ob bei Auswahl des Stornogrunds e" +
            "in zusätzlicher Kommentar verpflichtend ist. (0 = Kommentar optional" +
            ", 1 = Kommentar verpflichtend)")]
        public virtual bool IstKommentarErforderlich
        {
            get
            {
                return Get<bool>(this._istKommentarErforderlich, "IstKommentarErforderlich");
            }
            set
            {
                Set<bool>(ref this._istKommentarErforderlich, value, "IstKommentarErforderlich");
            }
        }

        protected override void CopyTo(EntityBase item)
        {
            if (!global::System.Object.ReferenceEquals(item, null))
            {
                AuftragStornogrundEntityBase t = item as AuftragStornogrundEntityBase;
                if ((!global::System.Object.ReferenceEquals(t, null)) && (!global::System.Object.ReferenceEquals(t, null)))
                {
                    this.CopyTo(t);
                }
            }
        }
		
        protected virtual void CopyTo(AuftragStornogrundEntityBase entity)
        {
            entity._id = this._id;
            entity._stornogrund = this._stornogrund;
            entity._amazonMapping = this._amazonMapping;
            entity._scxMapping = this._scxMapping;
            entity._istKommentarErforderlich = this._istKommentarErforderlich;
        }
    }
}
