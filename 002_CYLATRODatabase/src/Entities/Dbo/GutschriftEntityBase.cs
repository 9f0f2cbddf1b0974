#pragma warning disable CS109
#pragma warning disable CS108
using CYLATRO.Domain.Base;
using cylatroTools.Attributes;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Dbo {
	/// <summary>
	/// Rechnungskorrektur
	/// </summary>
	[DisplayName("Rechnungskorrektur")]
    [Table("tgutschrift", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    
	public class GutschriftEntityBase : EntityBase 
    {
        protected int _id;
        protected int? _rechnungId;
        protected int? _kundeId;
        protected string _gutschriftNr;
        protected string _kurzText;
        protected string _text;
        protected decimal _preis;
        protected decimal _mwSt;
        protected DateTime? _erstellt;
        protected string _erloeskonto;
        protected byte? _erweitert;
        protected string _waehrung;
        protected decimal _faktor;
        protected int? _firmaId;
        protected int? _spracheId;
        protected int? _benutzerId;
        protected string _status;
        protected int? _rechnungsAdresseId;
        protected int? _plattformId;
        protected string _versandlandWaehrung;
        protected decimal _versandlandWaehrungFaktor;
        protected DateTime? _druckdatum;
        protected DateTime? _maildatum;
        protected bool _storno;
        protected byte _stornoTyp;
        protected byte _istExtern;
        protected string _kundeUstId;
        protected byte _gutschriftStatus;

        
        [Description("Interne Nummer der Rechnungskorrektur ehemals Gutschrift")]
        [DisplayName("InterneRechnungskorrekturnummer")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("kGutschrift", TypeName = "int")]
		[Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public virtual int Id 
        {
            get { return Get(_id); }
            set { Set(ref _id, value, "Id"); }
        }
        
        [Description("Referenz auf trechnung – Rechnung zu dieser Gutschrift")]
        [DisplayName("kRechnung")]
        [Column("kRechnung", TypeName = "int")]
		public virtual int? RechnungId 
        {
            get { return Get(_rechnungId); }
            set { Set(ref _rechnungId, value, "RechnungId"); }
        }
        
        [Description("Referenz zu tkunde – Kunde dieser Gutschrift")]
        [DisplayName("InterneKundennummer")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("kKunde", TypeName = "int")]
		public virtual int? KundeId 
        {
            get { return Get(_kundeId); }
            set { Set(ref _kundeId, value, "KundeId"); }
        }
        
        [Description("Rechnungskorrekturnummer")]
        [DisplayName("Rechnungskorrekturnummer")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("cGutschriftNr", TypeName = "nvarchar")]
        [MaxLength(50)]
		public virtual string GutschriftNr 
        {
            get { return Get(_gutschriftNr); }
            set { Set(ref _gutschriftNr, value, "GutschriftNr"); }
        }
        
        [Description("Deprecated – altes Gutschriftmodell")]
        [DisplayName("Kurztext")]
        [Obsolete("tgutschrift.cKurztext wurde früher von LS-POS zur Notierung von Bonnummern verwendet. Heute läuft die Nummer direkt in die Gutschriftnummer.")]
        [Column("cKurzText", TypeName = "nvarchar")]
        [MaxLength(255)]
		public virtual string KurzText 
        {
            get { return Get(_kurzText); }
            set { Set(ref _kurzText, value, "KurzText"); }
        }
        
        [Description("Enthält den Gutschriftstext")]
        [DisplayName("Anmerkung")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("cText", TypeName = "nvarchar")]
        [MaxLength(4000)]
		public virtual string Text 
        {
            get { return Get(_text); }
            set { Set(ref _text, value, "Text"); }
        }
        
        [Description("Enthält den Brutto-Gesamtpreis")]
        [DisplayName("Bruttogesamtpreis")]
        [Column("fPreis", TypeName = "decimal")]
		public virtual decimal Preis 
        {
            get { return Get(_preis); }
            set { Set(ref _preis, value, "Preis"); }
        }
        
        [Description("Deprecated – altes Gutschriftmodell")]
        [DisplayName("MwSt")]
        [Obsolete("Die Steuer wird je Position gespeichert und nicht im Vorgang selbst.")]
        [Column("fMwSt", TypeName = "decimal")]
		public virtual decimal MwSt 
        {
            get { return Get(_mwSt); }
            set { Set(ref _mwSt, value, "MwSt"); }
        }
        
        [Description("Erstelldatum der Gutschrift")]
        [DisplayName("Erstelldatum")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("dErstellt", TypeName = "datetime")]
		public virtual DateTime? Erstellt 
        {
            get { return Get(_erstellt); }
            set { Set(ref _erstellt, value, "Erstellt"); }
        }
        
        [Description("Erlöskonto der Gutschrift. Relevant für FiBu")]
        [DisplayName("Erlöskonto")]
        [VisibleAttribute(VisibleAttributeModes.All)]
        [Column("cErloeskonto", TypeName = "nvarchar")]
        [MaxLength(64)]
		public virtual string Erloeskonto 
        {
            get { return Get(_erloeskonto); }
            set { Set(ref _erloeskonto, value, "Erloeskonto"); }
        }
        
        [Description("Bool, ob altes Gutschriftmodell oder neues genutzt wird. '1' = neues")]
        [DisplayName("IstErweitertesGutschriftenmodul")]
        [Column("nErweitert", TypeName = "tinyint")]
		public virtual byte? Erweitert 
        {
            get { return Get(_erweitert); }
            set { Set(ref _erweitert, value, "Erweitert"); }
        }
        
        [Description("Währung der Bestellung. ISO Code, z.B. EUR")]
        [DisplayName("Währung")]
        [VisibleAttribute(VisibleAttributeModes.All)]
        [Column("cWaehrung", TypeName = "nvarchar")]
        [MaxLength(20)]
		public virtual string Waehrung 
        {
            get { return Get(_waehrung); }
            set { Set(ref _waehrung, value, "Waehrung"); }
        }
        
        [Description("Umrechnungsfaktor der Auftragswährung zur Standardwährung. Hinterlegt werden stets die Preise in der Auftragswährung. Umrechnung somit notwendig, um Preise in der Standardwährung anzuzeigen. fVKNetto * fFaktor = Nettoverkaufspreis in Standardwährung")]
        [DisplayName("Währungsfaktor")]
        [VisibleAttribute(VisibleAttributeModes.All)]
        [Column("fFaktor", TypeName = "decimal")]
		public virtual decimal Faktor 
        {
            get { return Get(_faktor); }
            set { Set(ref _faktor, value, "Faktor"); }
        }
        
        [Description("Referenz zu tfirma – Firma der Gutschrift")]
        [DisplayName("InterneFirmennummer")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("kFirma", TypeName = "int")]
		public virtual int? FirmaId 
        {
            get { return Get(_firmaId); }
            set { Set(ref _firmaId, value, "FirmaId"); }
        }
        
        [Description("Referenz auf tspracheused – Sprache der Gutschrift")]
        [DisplayName("InterneSprachenummer")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("kSprache", TypeName = "int")]
		public virtual int? SpracheId 
        {
            get { return Get(_spracheId); }
            set { Set(ref _spracheId, value, "SpracheId"); }
        }
        
        [Description("Referenz zu tBenutzer – Ersteller der Gutschrift")]
        [DisplayName("kBenutzer")]
        [Column("kBenutzer", TypeName = "int")]
		public virtual int? BenutzerId 
        {
            get { return Get(_benutzerId); }
            set { Set(ref _benutzerId, value, "BenutzerId"); }
        }
        
        [Description("Status der Gutschrift – das ist ein Textfeld, das der Benutzer selbst ausfüllen kann, um den Status der Gutschrift selbst zu beschreiben")]
        [DisplayName("Status")]
        [VisibleAttribute(VisibleAttributeModes.All)]
        [Column("cStatus", TypeName = "nvarchar")]
        [MaxLength(255)]
		public virtual string Status 
        {
            get { return Get(_status); }
            set { Set(ref _status, value, "Status"); }
        }
        
        [Description("Enthält die Rechnungsadresse")]
        [DisplayName("Rechnungsadresse")]
        [Column("kRechnungsAdresse", TypeName = "int")]
		public virtual int? RechnungsAdresseId 
        {
            get { return Get(_rechnungsAdresseId); }
            set { Set(ref _rechnungsAdresseId, value, "RechnungsAdresseId"); }
        }
        
        [Description("Referenz auf tplattform. Herkunft der Gutschrift: PLATTFORM_JTLWAWI = 1;\r\nPLATTFORM_WEBSHOP = 2;\r\nPLATTFORM_XMLIMPORT = 5;\r\nPLATTFORM_EBAY = 30;\r\nPLATTFORM_AMAZON_DE = 51;\r\nPLATTFORM_AMAZON_COM = 52;\r\nPLATTFORM_AMAZON_CO_UK = 53;\r\nPLATTFORM_AMAZON_FR = 54;\r\nPLATTFORM_AMAZON_CA = 55;\r\nPLATTFORM_AMAZON_IT = 56;\r\nPLATTFORM_AMAZON_ES = 57;\r\nPLATTFORM_EXTERN = 151;")]
        [DisplayName("kPlattform")]
        [Column("kPlattform", TypeName = "int")]
		public virtual int? PlattformId 
        {
            get { return Get(_plattformId); }
            set { Set(ref _plattformId, value, "PlattformId"); }
        }
        
        [DisplayName("Versandlandswährung")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("cVersandlandWaehrung", TypeName = "nvarchar")]
        [MaxLength(20)]
		public virtual string VersandlandWaehrung 
        {
            get { return Get(_versandlandWaehrung); }
            set { Set(ref _versandlandWaehrung, value, "VersandlandWaehrung"); }
        }
        
        [DisplayName("Versandlandswährungsfaktor")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("fVersandlandWaehrungFaktor", TypeName = "decimal")]
		public virtual decimal VersandlandWaehrungFaktor 
        {
            get { return Get(_versandlandWaehrungFaktor); }
            set { Set(ref _versandlandWaehrungFaktor, value, "VersandlandWaehrungFaktor"); }
        }
        
        
        [Column("dDruckdatum", TypeName = "datetime")]
		public virtual DateTime? Druckdatum 
        {
            get { return Get(_druckdatum); }
            set { Set(ref _druckdatum, value, "Druckdatum"); }
        }
        
        
        [Column("dMaildatum", TypeName = "datetime")]
		public virtual DateTime? Maildatum 
        {
            get { return Get(_maildatum); }
            set { Set(ref _maildatum, value, "Maildatum"); }
        }
        
        [DisplayName("IstStorniert")]
        [VisibleAttribute(VisibleAttributeModes.All & ~VisibleAttributeModes.MassChange)]
        [Column("nStorno", TypeName = "bit")]
		public virtual bool Storno 
        {
            get { return Get(_storno); }
            set { Set(ref _storno, value, "Storno"); }
        }
        
        
        [Column("nStornoTyp", TypeName = "tinyint")]
		public virtual byte StornoTyp 
        {
            get { return Get(_stornoTyp); }
            set { Set(ref _stornoTyp, value, "StornoTyp"); }
        }
        
        
        [Column("nIstExtern", TypeName = "tinyint")]
		public virtual byte IstExtern 
        {
            get { return Get(_istExtern); }
            set { Set(ref _istExtern, value, "IstExtern"); }
        }
        
        
        [Column("cKundeUstId", TypeName = "nvarchar")]
        [MaxLength(20)]
		public virtual string KundeUstId 
        {
            get { return Get(_kundeUstId); }
            set { Set(ref _kundeUstId, value, "KundeUstId"); }
        }
        
        
        [Column("nGutschriftStatus", TypeName = "tinyint")]
		public virtual byte GutschriftStatus 
        {
            get { return Get(_gutschriftStatus); }
            set { Set(ref _gutschriftStatus, value, "GutschriftStatus"); }
        }
            
        
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var castedItem = item as GutschriftEntityBase;
                if (castedItem != null)
                    CopyTo(castedItem);
            }
        }
        
        protected virtual void CopyTo(GutschriftEntityBase entity)
        {
            entity._id = _id;
            entity._rechnungId = _rechnungId;
            entity._kundeId = _kundeId;
            entity._gutschriftNr = _gutschriftNr;
            entity._kurzText = _kurzText;
            entity._text = _text;
            entity._preis = _preis;
            entity._mwSt = _mwSt;
            entity._erstellt = _erstellt;
            entity._erloeskonto = _erloeskonto;
            entity._erweitert = _erweitert;
            entity._waehrung = _waehrung;
            entity._faktor = _faktor;
            entity._firmaId = _firmaId;
            entity._spracheId = _spracheId;
            entity._benutzerId = _benutzerId;
            entity._status = _status;
            entity._rechnungsAdresseId = _rechnungsAdresseId;
            entity._plattformId = _plattformId;
            entity._versandlandWaehrung = _versandlandWaehrung;
            entity._versandlandWaehrungFaktor = _versandlandWaehrungFaktor;
            entity._druckdatum = _druckdatum;
            entity._maildatum = _maildatum;
            entity._storno = _storno;
            entity._stornoTyp = _stornoTyp;
            entity._istExtern = _istExtern;
            entity._kundeUstId = _kundeUstId;
            entity._gutschriftStatus = _gutschriftStatus;
        }
		
		public static class Constraints{
           public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tgutschrift = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tgutschrift", new string[]{"kGutschrift"});
        }
    }
}
