namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Database.Structure;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// <para>Table: vExterneRechnungPosition</para>
    /// </summary>
    [Table("vExterneRechnungPosition", Schema = "Verkauf")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ExterneRechnungPositionEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        protected int _externeRechnungPositionId;
        protected System.Nullable<int> _externeRechnungPositionVaterId;
        protected int _externeRechnungId;
        protected System.DateTime _auftragszeitpunktUtc;
        protected string _auftragsnr;
        protected string _auftragswaehrungISO;
        protected System.Nullable<System.DateTime> _versandzeitpunktUtc;
        protected byte _transaktionstyp;
        protected byte _positionstyp;
        protected System.Nullable<int> _artikelId;
        protected string _artNr;
        protected string _transaktionstext;
        protected decimal _anzahl;
        protected System.DateTime _steuerberechnungszeitpunktUtc;
        protected decimal _steuersatz;
        protected decimal _summeBrutto;
        protected decimal _summeNetto;
        protected decimal _summeSteuer;
        protected decimal _summeRabattBrutto;
        protected decimal _summeRabattNetto;
        protected decimal _summeRabattSteuer;
        protected string _versandadresseOrt;
        protected string _versandadresseRegion;
        protected string _versandadresseLandISO;
        protected string _versandadressePLZ;
        protected string _versandadresseSteuercode;
        protected string _lieferadresseOrt;
        protected string _lieferadresseRegion;
        protected string _lieferadresseLandISO;
        protected string _lieferadressePLZ;
        protected string _lieferadresseSteuercode;
        protected System.Nullable<int> _amazonVCSBestellungPosId;
        protected System.Nullable<int> _auftragPositionId;
        protected System.Nullable<int> _auftragId;

        [Column("kExterneRechnungPosition", TypeName = "int")]
        public virtual int ExterneRechnungPositionId
        {
            get { return this.Get(this._externeRechnungPositionId, "ExterneRechnungPositionId"); }
            set { this.Set(ref this._externeRechnungPositionId, value, "ExterneRechnungPositionId"); }
        }

        [Column("kExterneRechnungPositionVater", TypeName = "int")]
        public virtual int? ExterneRechnungPositionVaterId
        {
            get { return this.Get(this._externeRechnungPositionVaterId, "ExterneRechnungPositionVaterId"); }
            set { this.Set(ref this._externeRechnungPositionVaterId, value, "ExterneRechnungPositionVaterId"); }
        }

        [Column("kExterneRechnung", TypeName = "int")]
        public virtual int ExterneRechnungId
        {
            get { return this.Get(this._externeRechnungId, "ExterneRechnungId"); }
            set { this.Set(ref this._externeRechnungId, value, "ExterneRechnungId"); }
        }

        [Column("dAuftragszeitpunktUtc", TypeName = "datetime2")]
        public virtual System.DateTime AuftragszeitpunktUtc
        {
            get { return this.Get(this._auftragszeitpunktUtc, "AuftragszeitpunktUtc"); }
            set { this.Set(ref this._auftragszeitpunktUtc, value, "AuftragszeitpunktUtc"); }
        }

        [Column("cAuftragsnr", TypeName = "nvarchar")]
        [MaxLength(50)]
        public virtual string Auftragsnr
        {
            get { return this.Get(this._auftragsnr, "Auftragsnr"); }
            set { this.Set(ref this._auftragsnr, value, "Auftragsnr"); }
        }

        [Column("cAuftragswaehrungISO", TypeName = "char")]
        [MaxLength(3)]
        public virtual string AuftragswaehrungISO
        {
            get { return this.Get(this._auftragswaehrungISO, "AuftragswaehrungISO"); }
            set { this.Set(ref this._auftragswaehrungISO, value, "AuftragswaehrungISO"); }
        }

        [Column("dVersandzeitpunktUtc", TypeName = "datetime2")]
        public virtual System.DateTime? VersandzeitpunktUtc
        {
            get { return this.Get(this._versandzeitpunktUtc, "VersandzeitpunktUtc"); }
            set { this.Set(ref this._versandzeitpunktUtc, value, "VersandzeitpunktUtc"); }
        }

        [Column("nTransaktionstyp", TypeName = "tinyint")]
        public virtual byte Transaktionstyp
        {
            get { return this.Get(this._transaktionstyp, "Transaktionstyp"); }
            set { this.Set(ref this._transaktionstyp, value, "Transaktionstyp"); }
        }

        [Column("nPositionstyp", TypeName = "tinyint")]
        public virtual byte Positionstyp
        {
            get { return this.Get(this._positionstyp, "Positionstyp"); }
            set { this.Set(ref this._positionstyp, value, "Positionstyp"); }
        }

        [Column("kArtikel", TypeName = "int")]
        public virtual int? ArtikelId
        {
            get { return this.Get(this._artikelId, "ArtikelId"); }
            set { this.Set(ref this._artikelId, value, "ArtikelId"); }
        }

        [Column("cArtNr", TypeName = "nvarchar")]
        [MaxLength(100)]
        public virtual string ArtNr
        {
            get { return this.Get(this._artNr, "ArtNr"); }
            set { this.Set(ref this._artNr, value, "ArtNr"); }
        }

        [Column("cTransaktionstext", TypeName = "nvarchar")]
        public virtual string Transaktionstext
        {
            get { return this.Get(this._transaktionstext, "Transaktionstext"); }
            set { this.Set(ref this._transaktionstext, value, "Transaktionstext"); }
        }

        [Column("fAnzahl", TypeName = "decimal")]
        public virtual decimal Anzahl
        {
            get { return this.Get(this._anzahl, "Anzahl"); }
            set { this.Set(ref this._anzahl, value, "Anzahl"); }
        }

        [Column("dSteuerberechnungszeitpunktUtc", TypeName = "datetime2")]
        public virtual System.DateTime SteuerberechnungszeitpunktUtc
        {
            get { return this.Get(this._steuerberechnungszeitpunktUtc, "SteuerberechnungszeitpunktUtc"); }
            set { this.Set(ref this._steuerberechnungszeitpunktUtc, value, "SteuerberechnungszeitpunktUtc"); }
        }

        [Column("fSteuersatz", TypeName = "decimal")]
        public virtual decimal Steuersatz
        {
            get { return this.Get(this._steuersatz, "Steuersatz"); }
            set { this.Set(ref this._steuersatz, value, "Steuersatz"); }
        }

        [Column("fSummeBrutto", TypeName = "decimal")]
        public virtual decimal SummeBrutto
        {
            get { return this.Get(this._summeBrutto, "SummeBrutto"); }
            set { this.Set(ref this._summeBrutto, value, "SummeBrutto"); }
        }

        [Column("fSummeNetto", TypeName = "decimal")]
        public virtual decimal SummeNetto
        {
            get { return this.Get(this._summeNetto, "SummeNetto"); }
            set { this.Set(ref this._summeNetto, value, "SummeNetto"); }
        }

        [Column("fSummeSteuer", TypeName = "decimal")]
        public virtual decimal SummeSteuer
        {
            get { return this.Get(this._summeSteuer, "SummeSteuer"); }
            set { this.Set(ref this._summeSteuer, value, "SummeSteuer"); }
        }

        [Column("fSummeRabattBrutto", TypeName = "decimal")]
        public virtual decimal SummeRabattBrutto
        {
            get { return this.Get(this._summeRabattBrutto, "SummeRabattBrutto"); }
            set { this.Set(ref this._summeRabattBrutto, value, "SummeRabattBrutto"); }
        }

        [Column("fSummeRabattNetto", TypeName = "decimal")]
        public virtual decimal SummeRabattNetto
        {
            get { return this.Get(this._summeRabattNetto, "SummeRabattNetto"); }
            set { this.Set(ref this._summeRabattNetto, value, "SummeRabattNetto"); }
        }

        [Column("fSummeRabattSteuer", TypeName = "decimal")]
        public virtual decimal SummeRabattSteuer
        {
            get { return this.Get(this._summeRabattSteuer, "SummeRabattSteuer"); }
            set { this.Set(ref this._summeRabattSteuer, value, "SummeRabattSteuer"); }
        }

        [Column("cVersandadresseOrt", TypeName = "nvarchar")]
        public virtual string VersandadresseOrt
        {
            get { return this.Get(this._versandadresseOrt, "VersandadresseOrt"); }
            set { this.Set(ref this._versandadresseOrt, value, "VersandadresseOrt"); }
        }

        [Column("cVersandadresseRegion", TypeName = "nvarchar")]
        public virtual string VersandadresseRegion
        {
            get { return this.Get(this._versandadresseRegion, "VersandadresseRegion"); }
            set { this.Set(ref this._versandadresseRegion, value, "VersandadresseRegion"); }
        }

        [Column("cVersandadresseLandISO", TypeName = "char")]
        [MaxLength(3)]
        public virtual string VersandadresseLandISO
        {
            get { return this.Get(this._versandadresseLandISO, "VersandadresseLandISO"); }
            set { this.Set(ref this._versandadresseLandISO, value, "VersandadresseLandISO"); }
        }

        [Column("cVersandadressePLZ", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual string VersandadressePLZ
        {
            get { return this.Get(this._versandadressePLZ, "VersandadressePLZ"); }
            set { this.Set(ref this._versandadressePLZ, value, "VersandadressePLZ"); }
        }

        [Column("cVersandadresseSteuercode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string VersandadresseSteuercode
        {
            get { return this.Get(this._versandadresseSteuercode, "VersandadresseSteuercode"); }
            set { this.Set(ref this._versandadresseSteuercode, value, "VersandadresseSteuercode"); }
        }

        [Column("cLieferadresseOrt", TypeName = "nvarchar")]
        public virtual string LieferadresseOrt
        {
            get { return this.Get(this._lieferadresseOrt, "LieferadresseOrt"); }
            set { this.Set(ref this._lieferadresseOrt, value, "LieferadresseOrt"); }
        }

        [Column("cLieferadresseRegion", TypeName = "nvarchar")]
        public virtual string LieferadresseRegion
        {
            get { return this.Get(this._lieferadresseRegion, "LieferadresseRegion"); }
            set { this.Set(ref this._lieferadresseRegion, value, "LieferadresseRegion"); }
        }

        [Column("cLieferadresseLandISO", TypeName = "char")]
        [MaxLength(3)]
        public virtual string LieferadresseLandISO
        {
            get { return this.Get(this._lieferadresseLandISO, "LieferadresseLandISO"); }
            set { this.Set(ref this._lieferadresseLandISO, value, "LieferadresseLandISO"); }
        }

        [Column("cLieferadressePLZ", TypeName = "nvarchar")]
        [MaxLength(10)]
        public virtual string LieferadressePLZ
        {
            get { return this.Get(this._lieferadressePLZ, "LieferadressePLZ"); }
            set { this.Set(ref this._lieferadressePLZ, value, "LieferadressePLZ"); }
        }

        [Column("cLieferadresseSteuercode", TypeName = "nvarchar")]
        [MaxLength(30)]
        public virtual string LieferadresseSteuercode
        {
            get { return this.Get(this._lieferadresseSteuercode, "LieferadresseSteuercode"); }
            set { this.Set(ref this._lieferadresseSteuercode, value, "LieferadresseSteuercode"); }
        }

        [Column("kAmazonVCSBestellungPos", TypeName = "int")]
        public virtual int? AmazonVCSBestellungPosId
        {
            get { return this.Get(this._amazonVCSBestellungPosId, "AmazonVCSBestellungPosId"); }
            set { this.Set(ref this._amazonVCSBestellungPosId, value, "AmazonVCSBestellungPosId"); }
        }

        [Column("kAuftragPosition", TypeName = "int")]
        public virtual int? AuftragPositionId
        {
            get { return this.Get(this._auftragPositionId, "AuftragPositionId"); }
            set { this.Set(ref this._auftragPositionId, value, "AuftragPositionId"); }
        }

        [Column("kAuftrag", TypeName = "int")]
        public virtual int? AuftragId
        {
            get { return this.Get(this._auftragId, "AuftragId"); }
            set { this.Set(ref this._auftragId, value, "AuftragId"); }
        }

        protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
        {
            if (item != null)
            {
                ExterneRechnungPositionEntityBase entity = item as ExterneRechnungPositionEntityBase;
                if (entity != null)
                {
                    if (entity != null)
                    {
                        this.CopyTo(entity);
                    }
                }
            }
        }

        protected virtual void CopyTo(ExterneRechnungPositionEntityBase entity)
        {
            entity._externeRechnungPositionId = this._externeRechnungPositionId;
            entity._externeRechnungPositionVaterId = this._externeRechnungPositionVaterId;
            entity._externeRechnungId = this._externeRechnungId;
            entity._auftragszeitpunktUtc = this._auftragszeitpunktUtc;
            entity._auftragsnr = this._auftragsnr;
            entity._auftragswaehrungISO = this._auftragswaehrungISO;
            entity._versandzeitpunktUtc = this._versandzeitpunktUtc;
            entity._transaktionstyp = this._transaktionstyp;
            entity._positionstyp = this._positionstyp;
            entity._artikelId = this._artikelId;
            entity._artNr = this._artNr;
            entity._transaktionstext = this._transaktionstext;
            entity._anzahl = this._anzahl;
            entity._steuerberechnungszeitpunktUtc = this._steuerberechnungszeitpunktUtc;
            entity._steuersatz = this._steuersatz;
            entity._summeBrutto = this._summeBrutto;
            entity._summeNetto = this._summeNetto;
            entity._summeSteuer = this._summeSteuer;
            entity._summeRabattBrutto = this._summeRabattBrutto;
            entity._summeRabattNetto = this._summeRabattNetto;
            entity._summeRabattSteuer = this._summeRabattSteuer;
            entity._versandadresseOrt = this._versandadresseOrt;
            entity._versandadresseRegion = this._versandadresseRegion;
            entity._versandadresseLandISO = this._versandadresseLandISO;
            entity._versandadressePLZ = this._versandadressePLZ;
            entity._versandadresseSteuercode = this._versandadresseSteuercode;
            entity._lieferadresseOrt = this._lieferadresseOrt;
            entity._lieferadresseRegion = this._lieferadresseRegion;
            entity._lieferadresseLandISO = this._lieferadresseLandISO;
            entity._lieferadressePLZ = this._lieferadressePLZ;
            entity._lieferadresseSteuercode = this._lieferadresseSteuercode;
            entity._amazonVCSBestellungPosId = this._amazonVCSBestellungPosId;
            entity._auftragPositionId = this._auftragPositionId;
            entity._auftragId = this._auftragId;
        }
    }
}
