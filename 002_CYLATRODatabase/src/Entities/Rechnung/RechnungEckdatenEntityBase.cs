namespace CYLATRO.Database.Entities.Rechnung {
    using CYLATRO.Database.Structure;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using CYLATRO.Domain.Base;

    /// <summary>
    /// There are no comments for CYLATRO.Database.Entities.Rechnung.RechnungEckdatenEntityBase in the schema.
    /// </summary>
    /// <remarks>
    /// This class is generated. Do not change manually!
    /// </remarks>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    [System.ComponentModel.DataAnnotations.Schema.Table("tRechnungEckdaten", Schema="Rechnung")]
    public class RechnungEckdatenEntityBase : EntityBase
    {
        #region Fields
        protected int _rechnungId;
        protected DateTime? _druckdatum;
        protected DateTime? _maildatum;
        protected bool _istAngemahnt;
        protected byte? _mahnstufe;
        protected DateTime? _mahndatum;
        protected DateTime? _zahlungsziel;
        protected decimal _offenerWert;
        protected DateTime? _bezahlt;
        protected decimal? _vkBruttoGesamt;
        protected decimal? _vkNettoGesamt;
        protected decimal _zahlung;
        protected DateTime? _zahlungsMail;
        protected decimal _gutschrift;
        protected byte _zahlungStatus;
        protected byte _rechnungTyp;
        protected string _auftragsnummern;
        protected bool _hasRechnungskorrektur;
        protected bool _korrigiert;
        protected decimal _mahngebuehr;
        protected decimal _offeneMahngebuehr;
        #endregion Fields

        #region Constraints

        public static class Constraints
        {

            /// <summary>
            /// There are no comments for PK_Rechnung_tRechnungEckdaten in the schema.
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungEckdaten = new PrimaryKeyConstraint("PK_Rechnung_tRechnungEckdaten", "kRechnung");
        }
        #endregion Constraints

        #region Properties

        /// <summary>
        /// There are no comments for RechnungId in the schema.
        /// </summary>
        [Column("kRechnung", TypeName="int")]
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int RechnungId
        {
            get
			{
                return this.Get(_rechnungId);
            }
            set
			{
                this.Set(ref _rechnungId, value);
            }
        }

        /// <summary>
        /// There are no comments for Druckdatum in the schema.
        /// </summary>
        [Column("dDruckdatum", TypeName="datetime")]
        public virtual DateTime? Druckdatum
        {
            get
			{
                return this.Get(_druckdatum);
            }
            set
			{
                this.Set(ref _druckdatum, value);
            }
        }

        /// <summary>
        /// There are no comments for Maildatum in the schema.
        /// </summary>
        [Column("dMaildatum", TypeName="datetime")]
        public virtual DateTime? Maildatum
        {
            get
			{
                return this.Get(_maildatum);
            }
            set
			{
                this.Set(ref _maildatum, value);
            }
        }

        /// <summary>
        /// There are no comments for IstAngemahnt in the schema.
        /// </summary>
        [Column("nIstAngemahnt", TypeName="bit")]
        public virtual bool IstAngemahnt
        {
            get
			{
                return this.Get(_istAngemahnt);
            }
            set
			{
                this.Set(ref _istAngemahnt, value);
            }
        }

        /// <summary>
        /// There are no comments for Mahnstufe in the schema.
        /// </summary>
        [Column("nMahnstufe", TypeName="tinyint")]
        public virtual byte? Mahnstufe
        {
            get
			{
                return this.Get(_mahnstufe);
            }
            set
			{
                this.Set(ref _mahnstufe, value);
            }
        }

        /// <summary>
        /// There are no comments for Mahndatum in the schema.
        /// </summary>
        [Column("dMahndatum", TypeName="datetime")]
        public virtual DateTime? Mahndatum
        {
            get
			{
                return this.Get(_mahndatum);
            }
            set
			{
                this.Set(ref _mahndatum, value);
            }
        }

        /// <summary>
        /// There are no comments for Zahlungsziel in the schema.
        /// </summary>
        [Column("dZahlungsziel", TypeName="datetime")]
        public virtual DateTime? Zahlungsziel
        {
            get
			{
                return this.Get(_zahlungsziel);
            }
            set
			{
                this.Set(ref _zahlungsziel, value);
            }
        }

        /// <summary>
        /// There are no comments for OffenerWert in the schema.
        /// </summary>
        [Column("fOffenerWert", TypeName="decimal")]
        public virtual decimal OffenerWert
        {
            get
			{
                return this.Get(_offenerWert);
            }
            set
			{
                this.Set(ref _offenerWert, value);
            }
        }

        /// <summary>
        /// There are no comments for Bezahlt in the schema.
        /// </summary>
        [Column("dBezahlt", TypeName="datetime")]
        public virtual DateTime? Bezahlt
        {
            get
			{
                return this.Get(_bezahlt);
            }
            set
			{
                this.Set(ref _bezahlt, value);
            }
        }

        /// <summary>
        /// There are no comments for VkBruttoGesamt in the schema.
        /// </summary>
        [Column("fVkBruttoGesamt", TypeName="decimal")]
        public virtual decimal? VkBruttoGesamt
        {
            get
			{
                return this.Get(_vkBruttoGesamt);
            }
            set
			{
                this.Set(ref _vkBruttoGesamt, value);
            }
        }

        /// <summary>
        /// There are no comments for VkNettoGesamt in the schema.
        /// </summary>
        [Column("fVkNettoGesamt", TypeName="decimal")]
        public virtual decimal? VkNettoGesamt
        {
            get
			{
                return this.Get(_vkNettoGesamt);
            }
            set
			{
                this.Set(ref _vkNettoGesamt, value);
            }
        }

        /// <summary>
        /// There are no comments for Zahlung in the schema.
        /// </summary>
        [Column("fZahlung", TypeName="decimal")]
        public virtual decimal Zahlung
        {
            get
			{
                return this.Get(_zahlung);
            }
            set
			{
                this.Set(ref _zahlung, value);
            }
        }

        /// <summary>
        /// There are no comments for ZahlungsMail in the schema.
        /// </summary>
        [Column("dZahlungsMail", TypeName="datetime")]
        public virtual DateTime? ZahlungsMail
        {
            get
			{
                return this.Get(_zahlungsMail);
            }
            set
			{
                this.Set(ref _zahlungsMail, value);
            }
        }

        /// <summary>
        /// There are no comments for Gutschrift in the schema.
        /// </summary>
        [Column("fGutschrift", TypeName="decimal")]
        public virtual decimal Gutschrift
        {
            get
			{
                return this.Get(_gutschrift);
            }
            set
			{
                this.Set(ref _gutschrift, value);
            }
        }

        /// <summary>
        /// There are no comments for ZahlungStatus in the schema.
        /// </summary>
        [Column("nZahlungStatus", TypeName="tinyint")]
        public virtual byte ZahlungStatus
        {
            get
			{
                return this.Get(_zahlungStatus);
            }
            set
			{
                this.Set(ref _zahlungStatus, value);
            }
        }

        /// <summary>
        /// There are no comments for RechnungTyp in the schema.
        /// </summary>
        [Column("nRechnungTyp", TypeName="tinyint")]
        public virtual byte RechnungTyp
        {
            get
			{
                return this.Get(_rechnungTyp);
            }
            set
			{
                this.Set(ref _rechnungTyp, value);
            }
        }

        /// <summary>
        /// There are no comments for Auftragsnummern in the schema.
        /// </summary>
        [Column("cAuftragsnummern", TypeName="nvarchar")]
        [MaxLength(200)]
        public virtual string Auftragsnummern
        {
            get
			{
                return this.Get(_auftragsnummern);
            }
            set
			{
                this.Set(ref _auftragsnummern, value);
            }
        }

        /// <summary>
        /// There are no comments for HasRechnungskorrektur in the schema.
        /// </summary>
        [Column("nHasRechnungskorrektur", TypeName="bit")]
        public virtual bool HasRechnungskorrektur
        {
            get
			{
                return this.Get(_hasRechnungskorrektur);
            }
            set
			{
                this.Set(ref _hasRechnungskorrektur, value);
            }
        }

        /// <summary>
        /// There are no comments for Korrigiert in the schema.
        /// </summary>
        [Column("nKorrigiert", TypeName="bit")]
        public virtual bool Korrigiert
        {
            get
			{
                return this.Get(_korrigiert);
            }
            set
			{
                this.Set(ref _korrigiert, value);
            }
        }

        /// <summary>
        /// There are no comments for Mahngebuehr in the schema.
        /// </summary>
        [Column("fMahngebuehr", TypeName="decimal")]
        public virtual decimal Mahngebuehr
        {
            get
			{
                return this.Get(_mahngebuehr);
            }
            set
			{
                this.Set(ref _mahngebuehr, value);
            }
        }

        /// <summary>
        /// There are no comments for OffeneMahngebuehr in the schema.
        /// </summary>
        [Column("fOffeneMahngebuehr", TypeName="decimal")]
        public virtual decimal OffeneMahngebuehr
        {
            get
			{
                return this.Get(_offeneMahngebuehr);
            }
            set
			{
                this.Set(ref _offeneMahngebuehr, value);
            }
        }
        #endregion Properties

        #region CopyTo

        /// <summary>
        /// This method maps one instance of this entity type to another.
        /// </summary>
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var entity = item as RechnungEckdatenEntityBase;
                if (entity != null)
                {
                    CopyTo(entity);
                }
            }
		}

        /// <summary>
        /// This method maps one instance of this entity type to another.
        /// </summary>
        protected virtual void CopyTo(RechnungEckdatenEntityBase entity)
        {
            entity._rechnungId = this._rechnungId;
            entity._druckdatum = this._druckdatum;
            entity._maildatum = this._maildatum;
            entity._istAngemahnt = this._istAngemahnt;
            entity._mahnstufe = this._mahnstufe;
            entity._mahndatum = this._mahndatum;
            entity._zahlungsziel = this._zahlungsziel;
            entity._offenerWert = this._offenerWert;
            entity._bezahlt = this._bezahlt;
            entity._vkBruttoGesamt = this._vkBruttoGesamt;
            entity._vkNettoGesamt = this._vkNettoGesamt;
            entity._zahlung = this._zahlung;
            entity._zahlungsMail = this._zahlungsMail;
            entity._gutschrift = this._gutschrift;
            entity._zahlungStatus = this._zahlungStatus;
            entity._rechnungTyp = this._rechnungTyp;
            entity._auftragsnummern = this._auftragsnummern;
            entity._hasRechnungskorrektur = this._hasRechnungskorrektur;
            entity._korrigiert = this._korrigiert;
            entity._mahngebuehr = this._mahngebuehr;
            entity._offeneMahngebuehr = this._offeneMahngebuehr;
        }
        #endregion CopyTo
    }
}
