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

    [Table("vExterneRechnung", Schema = "Verkauf")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public class ExterneRechnungEntityBase : EntityBase
    {
        // variable definitions
        protected int _externeRechnungId;
        
        protected string _kundenNr;
        
        protected string _name;
        
        protected string _externeRechnungsnr;
        
        protected global::System.DateTime _belegzeitpunktUtc;
        
        protected string _verkaeuferUstId;
        
        protected string _verkaeuferUstLandISO;
        
        protected string _kaeuferUstId;
        
        protected string _kaeuferUstLandISO;
        
        protected string _sdIKontoNr;
        
        protected string _waehrungISO;
        
        protected global::System.Nullable<decimal> _umgerechneterGesamtUstBetrag;
        
        protected string _rechnungsadresseFirma;
        
        protected string _rechnungsadresseAnrede;
        
        protected string _rechnungsadresseTitel;
        
        protected string _rechnungsadresseVorname;
        
        protected string _rechnungsadresseName;
        
        protected string _rechnungsadresseStrasse;
        
        protected string _rechnungsadresseOrt;
        
        protected string _rechnungsadressePLZ;
        
        protected string _rechnungsadresseLand;
        
        [Column("kExterneRechnung", TypeName="int")]
        public virtual int ExterneRechnungId
        {
            get
            {
                return Get<int>(this._externeRechnungId, "ExterneRechnungId");
            }
            set
            {
                Set<int>(ref this._externeRechnungId, value, "ExterneRechnungId");
            }
        }
        
        [Column("cKundenNr", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual string KundenNr
        {
            get
            {
                return Get<string>(this._kundenNr, "KundenNr");
            }
            set
            {
                Set<string>(ref this._kundenNr, value, "KundenNr");
            }
        }
        
        [Column("cName", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual string Name
        {
            get
            {
                return Get<string>(this._name, "Name");
            }
            set
            {
                Set<string>(ref this._name, value, "Name");
            }
        }
        
        [Column("cExterneRechnungsnr", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual string ExterneRechnungsnr
        {
            get
            {
                return Get<string>(this._externeRechnungsnr, "ExterneRechnungsnr");
            }
            set
            {
                Set<string>(ref this._externeRechnungsnr, value, "ExterneRechnungsnr");
            }
        }
        
        [Column("dBelegzeitpunktUtc", TypeName="datetime2")]
        public virtual global::System.DateTime BelegzeitpunktUtc
        {
            get
            {
                return Get<global::System.DateTime>(this._belegzeitpunktUtc, "BelegzeitpunktUtc");
            }
            set
            {
                Set<global::System.DateTime>(ref this._belegzeitpunktUtc, value, "BelegzeitpunktUtc");
            }
        }
        
        [Column("cVerkaeuferUstId", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual string VerkaeuferUstId
        {
            get
            {
                return Get<string>(this._verkaeuferUstId, "VerkaeuferUstId");
            }
            set
            {
                Set<string>(ref this._verkaeuferUstId, value, "VerkaeuferUstId");
            }
        }
        
        [Column("cVerkaeuferUstLandISO", TypeName="char")]
        [MaxLength(3)]
        public virtual string VerkaeuferUstLandISO
        {
            get
            {
                return Get<string>(this._verkaeuferUstLandISO, "VerkaeuferUstLandISO");
            }
            set
            {
                Set<string>(ref this._verkaeuferUstLandISO, value, "VerkaeuferUstLandISO");
            }
        }
        
        [Column("cKaeuferUstId", TypeName="nvarchar")]
        [MaxLength(50)]
        public virtual string KaeuferUstId
        {
            get
            {
                return Get<string>(this._kaeuferUstId, "KaeuferUstId");
            }
            set
            {
                Set<string>(ref this._kaeuferUstId, value, "KaeuferUstId");
            }
        }
        
        [Column("cKaeuferUstLandISO", TypeName="char")]
        [MaxLength(3)]
        public virtual string KaeuferUstLandISO
        {
            get
            {
                return Get<string>(this._kaeuferUstLandISO, "KaeuferUstLandISO");
            }
            set
            {
                Set<string>(ref this._kaeuferUstLandISO, value, "KaeuferUstLandISO");
            }
        }
        
        [Column("cSdIKontoNr", TypeName="char")]
        [MaxLength(7)]
        public virtual string SdIKontoNr
        {
            get
            {
                return Get<string>(this._sdIKontoNr, "SdIKontoNr");
            }
            set
            {
                Set<string>(ref this._sdIKontoNr, value, "SdIKontoNr");
            }
        }
        
        [Column("cWaehrungISO", TypeName="char")]
        [MaxLength(3)]
        public virtual string WaehrungISO
        {
            get
            {
                return Get<string>(this._waehrungISO, "WaehrungISO");
            }
            set
            {
                Set<string>(ref this._waehrungISO, value, "WaehrungISO");
            }
        }
        
        [Column("fUmgerechneterGesamtUstBetrag", TypeName="decimal")]
        public virtual global::System.Nullable<decimal> UmgerechneterGesamtUstBetrag
        {
            get
            {
                return Get<global::System.Nullable<decimal>>(this._umgerechneterGesamtUstBetrag, "UmgerechneterGesamtUstBetrag");
            }
            set
            {
                Set<global::System.Nullable<decimal>>(ref this._umgerechneterGesamtUstBetrag, value, "UmgerechneterGesamtUstBetrag");
            }
        }
        
        [Column("cRechnungsadresseFirma", TypeName="nvarchar")]
        [MaxLength(128)]
        public virtual string RechnungsadresseFirma
        {
            get
            {
                return Get<string>(this._rechnungsadresseFirma, "RechnungsadresseFirma");
            }
            set
            {
                Set<string>(ref this._rechnungsadresseFirma, value, "RechnungsadresseFirma");
            }
        }
        
        [Column("cRechnungsadresseAnrede", TypeName="nvarchar")]
        [MaxLength(30)]
        public virtual string RechnungsadresseAnrede
        {
            get
            {
                return Get<string>(this._rechnungsadresseAnrede, "RechnungsadresseAnrede");
            }
            set
            {
                Set<string>(ref this._rechnungsadresseAnrede, value, "RechnungsadresseAnrede");
            }
        }
        
        [Column("cRechnungsadresseTitel", TypeName="nvarchar")]
        [MaxLength(64)]
        public virtual string RechnungsadresseTitel
        {
            get
            {
                return Get<string>(this._rechnungsadresseTitel, "RechnungsadresseTitel");
            }
            set
            {
                Set<string>(ref this._rechnungsadresseTitel, value, "RechnungsadresseTitel");
            }
        }
        
        [Column("cRechnungsadresseVorname", TypeName="nvarchar")]
        [MaxLength(128)]
        public virtual string RechnungsadresseVorname
        {
            get
            {
                return Get<string>(this._rechnungsadresseVorname, "RechnungsadresseVorname");
            }
            set
            {
                Set<string>(ref this._rechnungsadresseVorname, value, "RechnungsadresseVorname");
            }
        }
        
        [Column("cRechnungsadresseName", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual string RechnungsadresseName
        {
            get
            {
                return Get<string>(this._rechnungsadresseName, "RechnungsadresseName");
            }
            set
            {
                Set<string>(ref this._rechnungsadresseName, value, "RechnungsadresseName");
            }
        }
        
        [Column("cRechnungsadresseStrasse", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual string RechnungsadresseStrasse
        {
            get
            {
                return Get<string>(this._rechnungsadresseStrasse, "RechnungsadresseStrasse");
            }
            set
            {
                Set<string>(ref this._rechnungsadresseStrasse, value, "RechnungsadresseStrasse");
            }
        }
        
        [Column("cRechnungsadresseOrt", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual string RechnungsadresseOrt
        {
            get
            {
                return Get<string>(this._rechnungsadresseOrt, "RechnungsadresseOrt");
            }
            set
            {
                Set<string>(ref this._rechnungsadresseOrt, value, "RechnungsadresseOrt");
            }
        }
        
        [Column("cRechnungsadressePLZ", TypeName="nvarchar")]
        [MaxLength(24)]
        public virtual string RechnungsadressePLZ
        {
            get
            {
                return Get<string>(this._rechnungsadressePLZ, "RechnungsadressePLZ");
            }
            set
            {
                Set<string>(ref this._rechnungsadressePLZ, value, "RechnungsadressePLZ");
            }
        }
        
        [Column("cRechnungsadresseLand", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual string RechnungsadresseLand
        {
            get
            {
                return Get<string>(this._rechnungsadresseLand, "RechnungsadresseLand");
            }
            set
            {
                Set<string>(ref this._rechnungsadresseLand, value, "RechnungsadresseLand");
            }
        }

        protected override void CopyTo(EntityBase item)
        {
            if (!global::System.Object.ReferenceEquals(item, null))
            {
                ExterneRechnungEntityBase t = item as ExterneRechnungEntityBase;
                if ((!global::System.Object.ReferenceEquals(t, null)) && (!global::System.Object.ReferenceEquals(t, null)))
                {
                    this.CopyTo(t);
                }
            }
        }
		
        protected virtual void CopyTo(ExterneRechnungEntityBase entity)
        {
            entity._externeRechnungId = this._externeRechnungId;
            entity._kundenNr = this._kundenNr;
            entity._name = this._name;
            entity._externeRechnungsnr = this._externeRechnungsnr;
            entity._belegzeitpunktUtc = this._belegzeitpunktUtc;
            entity._verkaeuferUstId = this._verkaeuferUstId;
            entity._verkaeuferUstLandISO = this._verkaeuferUstLandISO;
            entity._kaeuferUstId = this._kaeuferUstId;
            entity._kaeuferUstLandISO = this._kaeuferUstLandISO;
            entity._sdIKontoNr = this._sdIKontoNr;
            entity._waehrungISO = this._waehrungISO;
            entity._umgerechneterGesamtUstBetrag = this._umgerechneterGesamtUstBetrag;
            entity._rechnungsadresseFirma = this._rechnungsadresseFirma;
            entity._rechnungsadresseAnrede = this._rechnungsadresseAnrede;
            entity._rechnungsadresseTitel = this._rechnungsadresseTitel;
            entity._rechnungsadresseVorname = this._rechnungsadresseVorname;
            entity._rechnungsadresseName = this._rechnungsadresseName;
            entity._rechnungsadresseStrasse = this._rechnungsadresseStrasse;
            entity._rechnungsadresseOrt = this._rechnungsadresseOrt;
            entity._rechnungsadressePLZ = this._rechnungsadressePLZ;
            entity._rechnungsadresseLand = this._rechnungsadresseLand;
        }
    }
}
