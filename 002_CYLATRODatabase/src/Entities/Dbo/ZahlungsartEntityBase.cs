using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using cylatroTools;
using cylatroTools.Attributes;

using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// Schema: dbo
    /// Table: tZahlungsart
    /// Description: In der Tabelle werden Zahlungsarten gespeichert.
    /// </summary>
    [Description("In der Tabelle werden Zahlungsarten gespeichert.")]
    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode, Table("tZahlungsart", Schema="dbo")]
    public class ZahlungsartEntityBase : EntityBase
    {
	#region Initialization

        public ZahlungsartEntityBase() { }

        protected int _id;
        protected string _name;
        protected string _prtString;
        protected byte? _lastschrift;
        protected string _prtStringVor;
        protected string _paymentOption;
        protected string _konto;
        protected byte? _ausliefernVorZahlung;
        protected byte _prioritaet;
        protected byte _mahnwesenAktiv;
        protected decimal? _skontoWert;
        protected int? _skontoZeitraum;
        protected byte _matchingOptionen;
        protected bool _istStandard;
        protected bool _aktiv;
	#endregion
        #region Properties

		
		
        /// <summary>
        /// PK der Zahlungsart
        /// datatype: int
        /// </summary>
        [Description("PK der Zahlungsart"), DisplayName("kZahlungsart"), Column("kZahlungsart", TypeName="int")]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public virtual System.Int32 Id
        {
            get { return Get(_id); }
            set { Set(ref _id, value); }
        }
		
        /// <summary>
        /// Name der Zahlungsart
        /// datatype: nvarchar[255]
        /// </summary>
        [Description("Name der Zahlungsart"), DisplayName("Name"), Visible(VisibleAttributeModes.InGridView | VisibleAttributeModes.InRowInspector | VisibleAttributeModes.Searchable)]
        [Column("cName", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String Name
        {
            get { return Get(_name); }
            set { Set(ref _name, value); }
        }
		
        /// <summary>
        /// Drucktext für Druckformulare für die Standardsprache vor Zahlungeingang
        /// datatype: nvarchar([-1])
        /// </summary>
        [Description("Drucktext für Druckformulare für die Standardsprache vor Zahlungeingang"), DisplayName("PrtString"), Column("cPrtString", TypeName="nvarchar")]
        public virtual System.String PrtString
        {
            get { return Get(_prtString); }
            set { Set(ref _prtString, value); }
        }
		
        /// <summary>
        /// Bool, ob diese Zahlungsart für DTAUS Lastschrift hinzugezogen werden darf. &apos;0&apos; = nein, &apos;1&apos; = ja
        /// datatype: tinyint
        /// </summary>
        [Description("Bool, ob diese Zahlungsart für DTAUS Lastschrift hinzugezogen werden darf. '0' = nein, '1' = ja"), Column("nLastschrift", TypeName="tinyint")]
        public virtual System.Nullable<byte> Lastschrift
        {
            get { return Get(_lastschrift); }
            set { Set(ref _lastschrift, value); }
        }
		
        /// <summary>
        /// Drucktext für Druckformulare für die Standardsprache nach Zahlungeingang
        /// datatype: nvarchar([-1])
        /// </summary>
        [Description("Drucktext für Druckformulare für die Standardsprache nach Zahlungeingang"), DisplayName("PrtStringVor"), Column("cPrtStringVor", TypeName="nvarchar")]
        public virtual System.String PrtStringVor
        {
            get { return Get(_prtStringVor); }
            set { Set(ref _prtStringVor, value); }
        }
		
        /// <summary>
        /// Mappingname für Ebay Zahlungsarten
        /// datatype: nvarchar[255]
        /// </summary>
        [Description("Mappingname für Ebay Zahlungsarten"), DisplayName("PaymentOption"), Visible(VisibleAttributeModes.InGridView | VisibleAttributeModes.InRowInspector | VisibleAttributeModes.Searchable)]
        [Column("cPaymentOption", TypeName="nvarchar")]
        [MaxLength(255)]
        public virtual System.String PaymentOption
        {
            get { return Get(_paymentOption); }
            set { Set(ref _paymentOption, value); }
        }
		
        /// <summary>
        /// SKR 03/04 Konto der Zahlungsart
        /// datatype: nvarchar[32]
        /// </summary>
        [Description("SKR 03/04 Konto der Zahlungsart"), DisplayName("Konto"), Visible(VisibleAttributeModes.InGridView | VisibleAttributeModes.InRowInspector | VisibleAttributeModes.Searchable)]
        [Column("cKonto", TypeName="nvarchar")]
        [MaxLength(32)]
        public virtual System.String Konto
        {
            get { return Get(_konto); }
            set { Set(ref _konto, value); }
        }
		
        /// <summary>
        /// Bool, ob Aufträge mit dieser Zahlungsart vor Bezahlung ausgeliefert werden dürfen. &apos;0&apos; = nein, &apos;1&apos; = ja
        /// datatype: tinyint
        /// </summary>
        [Description("Bool, ob Aufträge mit dieser Zahlungsart vor Bezahlung ausgeliefert werden dürfen. '0' = nein, '1' = ja"), Column("nAusliefernVorZahlung", TypeName="tinyint")]
        public virtual System.Nullable<byte> AusliefernVorZahlung
        {
            get { return Get(_ausliefernVorZahlung); }
            set { Set(ref _ausliefernVorZahlung, value); }
        }
		
        /// <summary>
        /// Enthält die Priorität der Zahlungsart
        /// datatype: tinyint
        /// </summary>
        [Description("Enthält die Priorität der Zahlungsart"), Column("nPrioritaet", TypeName="tinyint")]
        public virtual System.Byte Prioritaet
        {
            get { return Get(_prioritaet); }
            set { Set(ref _prioritaet, value); }
        }
		
        /// <summary>
        /// Gibt an, ob das Mahnwesen aktiv ist 
        /// datatype: tinyint
        /// </summary>
        [Description("Gibt an, ob das Mahnwesen aktiv ist "), Column("nMahnwesenAktiv", TypeName="tinyint")]
        public virtual System.Byte MahnwesenAktiv
        {
            get { return Get(_mahnwesenAktiv); }
            set { Set(ref _mahnwesenAktiv, value); }
        }
		
        /// <summary>
        /// Skontowert in Prozent für die Zahlungsart
        /// datatype: decimal[18,4]
        /// </summary>
        [Description("Skontowert in Prozent für die Zahlungsart"), DisplayName("Skonto"), Visible(VisibleAttributeModes.InGridView | VisibleAttributeModes.InRowInspector)]
        [Column("fSkontoWert", TypeName="decimal")]
        public virtual System.Nullable<decimal> SkontoWert
        {
            get { return Get(_skontoWert); }
            set { Set(ref _skontoWert, value); }
        }
		
        /// <summary>
        /// Gültigkeit des Skonto in Tage
        /// datatype: int
        /// </summary>
        [Description("Gültigkeit des Skonto in Tage"), Visible(VisibleAttributeModes.InGridView | VisibleAttributeModes.InRowInspector), Column("nSkontoZeitraum", TypeName="int")]
        public virtual System.Nullable<int> SkontoZeitraum
        {
            get { return Get(_skontoZeitraum); }
            set { Set(ref _skontoZeitraum, value); }
        }
		
        /// <summary>
        /// datatype: tinyint
        /// </summary>
        [Column("nMatchingOptionen", TypeName="tinyint")]
        public virtual System.Byte MatchingOptionen
        {
            get { return Get(_matchingOptionen); }
            set { Set(ref _matchingOptionen, value); }
        }
		
        /// <summary>
        /// datatype: bit
        /// </summary>
        [Column("nIstStandard", TypeName="bit")]
        public virtual System.Boolean IstStandard
        {
            get { return Get(_istStandard); }
            set { Set(ref _istStandard, value); }
        }
		
        /// <summary>
        /// datatype: bit
        /// </summary>
        [Column("nAktiv", TypeName="bit")]
        public virtual System.Boolean Aktiv
        {
            get { return Get(_aktiv); }
            set { Set(ref _aktiv, value); }
        }
	#endregion

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_dbo_tZahlungsart = new PrimaryKeyConstraint("PK_dbo_tZahlungsart", new[] { "kZahlungsart" });
		}

	#region Copy

		protected override void CopyTo(EntityBase item)
		{			
			if(item != null)
			{
				var entity = item as ZahlungsartEntityBase;
				if(entity != null)
					CopyTo(entity);
			}
		}

		protected virtual void CopyTo(ZahlungsartEntityBase entity)
        {
            entity._id = this._id;
            entity._name = this._name;
            entity._prtString = this._prtString;
            entity._lastschrift = this._lastschrift;
            entity._prtStringVor = this._prtStringVor;
            entity._paymentOption = this._paymentOption;
            entity._konto = this._konto;
            entity._ausliefernVorZahlung = this._ausliefernVorZahlung;
            entity._prioritaet = this._prioritaet;
            entity._mahnwesenAktiv = this._mahnwesenAktiv;
            entity._skontoWert = this._skontoWert;
            entity._skontoZeitraum = this._skontoZeitraum;
            entity._matchingOptionen = this._matchingOptionen;
            entity._istStandard = this._istStandard;
            entity._aktiv = this._aktiv;
        }

	#endregion
	}
}
