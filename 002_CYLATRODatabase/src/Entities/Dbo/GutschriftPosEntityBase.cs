namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Database.Entities;
    using CYLATRO.Database.Structure;
    using CYLATRO.Domain.Base;
    using CYLATRO.Shared.Threading;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Web;
    using System.Xml.Serialization;
    
    
    [DisplayName(@"Rechnungskorrekturpositionen")]
    [Table("tGutschriftPos", Schema="dbo")]
    [DebuggerNonUserCode]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    public partial class GutschriftPosEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {    
    
    	public static class Constraints
    	{
    		/// <summary>
    		/// dbo.tGutschriftPos
    		/// PK_dbo_tGutschriftPos
    		/// PRIMARY KEY CLUSTERED 
    		/// kGutschriftPos
    		/// </summary>
    		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute( "CodeQuality", "IDE0051:Nicht verwendete private Member entfernen", Justification = "Ausstehend")]
    		public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tGutschriftPos = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(@"PK_dbo_tGutschriftPos", new global::System.String[]{"kGutschriftPos"});
    	}
    	
        #region Properties
    
        #region Local - Field Members
        protected  int  _id;
        protected  int  _artikelId;
        protected  int  _gutschriftId;
        protected  decimal  _vKPreis;
        protected  decimal  _mwSt;
        protected  decimal  _anzahl;
        protected  decimal  _rabatt;
        protected  string  _string;
        protected  decimal  _vKNetto;
        protected  string  _artNr;
        protected  byte?  _lager;
        protected  int?  _bestellPosId;
        protected  int  _gutschriftStuecklisteId;
        protected  int  _sort;
        protected  int?  _rechnungPositionId;
        protected  byte  _auftragsmengeReduzieren;
        protected  byte  _liefermengeReduzieren;
        protected  bool  _skontogegenbuchung;


    	#endregion
        #region Navigation field Members
    
        #endregion
        #region Additional Properties



        #endregion
        #region Primary Key Properties
    
    		/// <summary>
    		/// <para>
    		/// InterneRechnungskorrekturpositionnummer
    		/// </para>
    		/// </summary>
    		[DisplayName(@"InterneRechnungskorrekturpositionnummer")]
    		[cylatroTools.Attributes.Visible(cylatroTools.Attributes.VisibleAttributeModes.Create | cylatroTools.Attributes.VisibleAttributeModes.Grid | cylatroTools.Attributes.VisibleAttributeModes.Details)]
    		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kGutschriftPos", TypeName="int")]
    		[global::System.ComponentModel.DataAnnotations.Key]
    		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    	public virtual  int  Id
    	{
    		get { return this.Get<int>(_id, "Id"); }
    		set { 
    			this.Set<int>(ref _id, value, "Id");
    		}
    	}
    
    
        #endregion
    
        #region Foreign-Key Properties
    
    		/// <summary>
    		/// <para>
    		/// Referenz auf tArtikel.kArtikel
    		/// </para>
    		/// </summary>
    		[Description(@"Referenz auf tArtikel.kArtikel")]
    		[DisplayName(@"InterneArtikelnummer")]
    		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("tArtikel_kArtikel", TypeName="int")]
    	public virtual  int  ArtikelId
    	{
    		get { return this.Get<int>(_artikelId, "ArtikelId"); }
    		set { 
    			this.Set<int>(ref _artikelId, value, "ArtikelId");
    		}
    	}
    
    		/// <summary>
    		/// <para>
    		/// Referenz auf tGutrschift.kGutschrift
    		/// </para>
    		/// </summary>
    		[Description(@"Referenz auf tGutrschift.kGutschrift")]
    		[DisplayName(@"InterneRechnungskorrekturnummer")]
    		[cylatroTools.Attributes.Visible(cylatroTools.Attributes.VisibleAttributeModes.Create | cylatroTools.Attributes.VisibleAttributeModes.Grid | cylatroTools.Attributes.VisibleAttributeModes.Details)]
    		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("tGutschrift_kGutschrift", TypeName="int")]
    	public virtual  int  GutschriftId
    	{
    		get { return this.Get<int>(_gutschriftId, "GutschriftId"); }
    		set { 
    			this.Set<int>(ref _gutschriftId, value, "GutschriftId");
    		}
    	}
    
    
        #endregion
        #region Properties
        
            /// <summary>
            /// <para>
            /// Einzelbruttopreis
            /// </para>
            /// <para>
            /// Enthält den Bruttopreis der Gutschriftposition
            /// </para>
            /// </summary>
            [Description(@"Enthält den Bruttopreis der Gutschriftposition")]
            [DisplayName(@"Einzelbruttopreis")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("fVKPreis", TypeName="decimal")]
        public virtual  decimal  VKPreis
        {
            get { return this.Get<decimal>(_vKPreis, "VKPreis"); }
            set { 
                this.Set<decimal>(ref _vKPreis, value, "VKPreis");
            }
        }
    
            /// <summary>
            /// <para>
            /// MwSt
            /// </para>
            /// <para>
            /// Enthält die Mehrwertsteuer in Prozent.
            /// </para>
            /// </summary>
            [Description(@"Enthält die Mehrwertsteuer in Prozent.")]
            [DisplayName(@"MwSt")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("fMwSt", TypeName="decimal")]
        public virtual  decimal  MwSt
        {
            get { return this.Get<decimal>(_mwSt, "MwSt"); }
            set { 
                this.Set<decimal>(ref _mwSt, value, "MwSt");
            }
        }
    
            /// <summary>
            /// <para>
            /// Menge
            /// </para>
            /// <para>
            /// Enthält die Menge der Position.
            /// </para>
            /// </summary>
            [Description(@"Enthält die Menge der Position.")]
            [DisplayName(@"Menge")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nAnzahl", TypeName="decimal")]
        public virtual  decimal  Anzahl
        {
            get { return this.Get<decimal>(_anzahl, "Anzahl"); }
            set { 
                this.Set<decimal>(ref _anzahl, value, "Anzahl");
            }
        }
    
            /// <summary>
            /// <para>
            /// Rabatt
            /// </para>
            /// <para>
            /// Enthält den Rabatt in Prozent.
            /// </para>
            /// </summary>
            [Description(@"Enthält den Rabatt in Prozent.")]
            [DisplayName(@"Rabatt")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("fRabatt", TypeName="decimal")]
        public virtual  decimal  Rabatt
        {
            get { return this.Get<decimal>(_rabatt, "Rabatt"); }
            set { 
                this.Set<decimal>(ref _rabatt, value, "Rabatt");
            }
        }
    
            /// <summary>
            /// <para>
            /// Bezeichnung
            /// </para>
            /// </summary>
            [DisplayName(@"Bezeichnung")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cString", TypeName="nvarchar")]
    		[MaxLength(255)]
        public virtual  string  String
        {
            get { return this.Get<string>(_string, "String"); }
            set { 
                this.Set<string>(ref _string, value, "String");
            }
        }
    
            /// <summary>
            /// <para>
            /// Einzelnettopreis
            /// </para>
            /// <para>
            /// Nettoverkaufspreis
            /// </para>
            /// </summary>
            [Description(@"Nettoverkaufspreis")]
            [DisplayName(@"Einzelnettopreis")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("fVKNetto", TypeName="decimal")]
        public virtual  decimal  VKNetto
        {
            get { return this.Get<decimal>(_vKNetto, "VKNetto"); }
            set { 
                this.Set<decimal>(ref _vKNetto, value, "VKNetto");
            }
        }
    
            /// <summary>
            /// <para>
            /// Artikelnummer
            /// </para>
            /// </summary>
            [DisplayName(@"Artikelnummer")]
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cArtNr", TypeName="nvarchar")]
    		[MaxLength(100)]
        public virtual  string  ArtNr
        {
            get { return this.Get<string>(_artNr, "ArtNr"); }
            set { 
                this.Set<string>(ref _artNr, value, "ArtNr");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nLager", TypeName="tinyint")]
        public virtual  byte?  Lager
        {
            get { return this.Get<byte?>(_lager, "Lager"); }
            set { 
                this.Set<byte?>(ref _lager, value, "Lager");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kBestellPos", TypeName="int")]
        public virtual  int?  BestellPosId
        {
            get { return this.Get<int?>(_bestellPosId, "BestellPosId"); }
            set { 
                this.Set<int?>(ref _bestellPosId, value, "BestellPosId");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kGutschriftStueckliste", TypeName="int")]
        public virtual  int  GutschriftStuecklisteId
        {
            get { return this.Get<int>(_gutschriftStuecklisteId, "GutschriftStuecklisteId"); }
            set { 
                this.Set<int>(ref _gutschriftStuecklisteId, value, "GutschriftStuecklisteId");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nSort", TypeName="int")]
        public virtual  int  Sort
        {
            get { return this.Get<int>(_sort, "Sort"); }
            set { 
                this.Set<int>(ref _sort, value, "Sort");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kRechnungPosition", TypeName="int")]
        public virtual  int?  RechnungPositionId
        {
            get { return this.Get<int?>(_rechnungPositionId, "RechnungPositionId"); }
            set { 
                this.Set<int?>(ref _rechnungPositionId, value, "RechnungPositionId");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nAuftragsmengeReduzieren", TypeName="tinyint")]
        public virtual  byte  AuftragsmengeReduzieren
        {
            get { return this.Get<byte>(_auftragsmengeReduzieren, "AuftragsmengeReduzieren"); }
            set { 
                this.Set<byte>(ref _auftragsmengeReduzieren, value, "AuftragsmengeReduzieren");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nLiefermengeReduzieren", TypeName="tinyint")]
        public virtual  byte  LiefermengeReduzieren
        {
            get { return this.Get<byte>(_liefermengeReduzieren, "LiefermengeReduzieren"); }
            set { 
                this.Set<byte>(ref _liefermengeReduzieren, value, "LiefermengeReduzieren");
            }
        }
    
            [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nSkontogegenbuchung", TypeName="bit")]
        public virtual  bool  Skontogegenbuchung
        {
            get { return this.Get<bool>(_skontogegenbuchung, "Skontogegenbuchung"); }
            set { 
                this.Set<bool>(ref _skontogegenbuchung, value, "Skontogegenbuchung");
            }
        }
        #endregion
        #region Navigation Properties
        #endregion
        #endregion
        #region Local - Methods
    protected override void CopyTo(CYLATRO.Database.Entities.EntityBase item)
    {
    	if(item != null) {
    		GutschriftPosEntityBase i = item as GutschriftPosEntityBase;
    		if(i != null) {
    			if(i is GutschriftPosEntityBase entity)
    			 {
    				CopyTo(entity);
    			 }
    		}
    	}
    }
    
    protected virtual void CopyTo(GutschriftPosEntityBase entity)
    {
    	entity._id = _id;
    	entity._artikelId = _artikelId;
    	entity._gutschriftId = _gutschriftId;
    	entity._vKPreis = _vKPreis;
    	entity._mwSt = _mwSt;
    	entity._anzahl = _anzahl;
    	entity._rabatt = _rabatt;
    	entity._string = _string;
    	entity._vKNetto = _vKNetto;
    	entity._artNr = _artNr;
    	entity._lager = _lager;
    	entity._bestellPosId = _bestellPosId;
    	entity._gutschriftStuecklisteId = _gutschriftStuecklisteId;
    	entity._sort = _sort;
    	entity._rechnungPositionId = _rechnungPositionId;
    	entity._auftragsmengeReduzieren = _auftragsmengeReduzieren;
    	entity._liefermengeReduzieren = _liefermengeReduzieren;
    	entity._skontogegenbuchung = _skontogegenbuchung;
    }
    
    
        #endregion
    }
}
