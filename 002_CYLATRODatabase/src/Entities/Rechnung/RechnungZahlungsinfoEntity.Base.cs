using CYLATRO.Domain.Base;
using CYLATRO.Database.Structure;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using CYLATRO.Database;

namespace CYLATRO.Database.Entities.Rechnung
{	
	[Table("tRechnungZahlungsinfo", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
    /// <summary>
    ///  Die Tabelle selbst speichert die Zahlungsinformationen zu einer konkreten Rechnung.
    /// </summary>
	public class RechnungZahlungsinfoEntityBase : EntityBase
	{		
		#region Properties

        /// <summary>
        /// Rechnungs-ID
        /// 
        /// </summary>
        [Column("kRechnung", TypeName = "int")]
        /// <summary>
        ///  Die ID der Rechungszeile.
        /// </summary>
        [Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int RechnungId
        {
            get { return Get<int>(_rechnungId, "RechnungId"); }
            set { Set<int>(ref _rechnungId, value, "RechnungId"); }
        }
        protected int _rechnungId;

        /// <summary>
        /// KontoInhaber
        /// 
        /// </summary>
        [Column("cKontoInhaber", TypeName = "nvarchar")]
        /// <summary>
        ///  Der Kontoinhaber.
        /// </summary>
        [MaxLength(255)]
        public virtual string KontoInhaber
        {
            get { return Get<string>(_kontoInhaber, "KontoInhaber"); }
            set { Set<string>(ref _kontoInhaber, value, "KontoInhaber"); }
        }
        protected string _kontoInhaber;

        /// <summary>
        /// Bankname
        /// 
        /// </summary>
        [Column("cBankname", TypeName = "nvarchar")]
        /// <summary>
        ///  Der Name des Bankinstituts.
        /// </summary>
        [MaxLength(255)]
        public virtual string Bankname
        {
            get { return Get<string>(_bankname, "Bankname"); }
            set { Set<string>(ref _bankname, value, "Bankname"); }
        }
        protected string _bankname;

        /// <summary>
        /// IBAN
        /// 
        /// </summary>
        [Column("cIBAN", TypeName = "nvarchar")]
        /// <summary>
        ///  Die International Bank Account Number.
        /// </summary>
        [MaxLength(34)]
        public virtual string IBAN
        {
            get { return Get<string>(_iBAN, "IBAN"); }
            set { Set<string>(ref _iBAN, value, "IBAN"); }
        }
        protected string _iBAN;

        /// <summary>
        /// BIC
        /// 
        /// </summary>
        [Column("cBIC", TypeName = "nvarchar")]
        /// <summary>
        ///  Bank Identifier Code.
        /// </summary>
        [MaxLength(32)]
        public virtual string BIC
        {
            get { return Get<string>(_bIC, "BIC"); }
            set { Set<string>(ref _bIC, value, "BIC"); }
        }
        protected string _bIC;

        /// <summary>
        /// PuiZahlungsinfo
        /// 
        /// </summary>
        [Column("cPuiZahlungsinfo", TypeName = "nvarchar")]
        /// <summary>
        ///  Zahlungsinformationstext für die Rechnung (frei definierbar).
        /// </summary>
        public virtual string PuiZahlungsinfo
        {
            get { return Get<string>(_puiZahlungsinfo, "PuiZahlungsinfo"); }
            set { Set<string>(ref _puiZahlungsinfo, value, "PuiZahlungsinfo"); }
        }
        protected string _puiZahlungsinfo;

        /// <summary>
        /// Typ
        /// 
        /// </summary>
        [Column("nTyp", TypeName = "tinyint")]
        /// <summary>
        ///  Der Zahlungsart. Wichtig im Falle des Zahlungsart SEPA, da hier die entsprechenden Parameter eine Belastung über SEPA realiseieren.
        /// </summary>
        public virtual byte Typ
        {
            get { return Get<byte>(_typ, "Typ"); }
            set { Set<byte>(ref _typ, value, "Typ"); }
        }
        protected byte _typ;

        /// <summary>
        /// Faelligkeitsdatum
        /// 
        /// </summary>
        [Column("dFaelligkeitsdatum", TypeName = "datetime")]
        /// <summary>
        ///  Das Fälligkeitsdatum der Rechnung.
        /// </summary>
        public virtual System.Nullable<System.DateTime> Faelligkeitsdatum
        {
            get { return Get<System.Nullable<System.DateTime>>(_faelligkeitsdatum, "Faelligkeitsdatum"); }
            set { Set<System.Nullable<System.DateTime>>(ref _faelligkeitsdatum, value, "Faelligkeitsdatum"); }
        }
        protected System.Nullable<System.DateTime> _faelligkeitsdatum;

        /// <summary>
        /// Verwendungszweck
        /// 
        /// </summary>
        [Column("cVerwendungszweck", TypeName = "nvarchar")]
        /// <summary>
        ///  Der Verwendungszweck der Rechnung.
        /// </summary>
        [MaxLength(1000)]
        public virtual string Verwendungszweck
        {
            get { return Get<string>(_verwendungszweck, "Verwendungszweck"); }
            set { Set<string>(ref _verwendungszweck, value, "Verwendungszweck"); }
        }
        protected string _verwendungszweck;

        /// <summary>
        /// ReferenzEmail
        /// 
        /// </summary>
        [Column("cReferenzEmail", TypeName = "nvarchar")]
        /// <summary>
        ///  Die E-Mail, welche als Referenz im Rahmen der Generierung der Dateien mit Zahlungsinformationen verwendet wird.
        /// </summary>
        [MaxLength(255)]
        public virtual string ReferenzEmail
        {
            get { return Get<string>(_referenzEmail, "ReferenzEmail"); }
            set { Set<string>(ref _referenzEmail, value, "ReferenzEmail"); }
        }
        protected string _referenzEmail;

        /// <summary>
        /// MandatsReferenz
        /// 
        /// </summary>
        [Column("cMandatsReferenz", TypeName = "nvarchar")]
        /// <summary>
        ///  Die zugehörige Mandatsreferenz (Vorgabe).
        /// </summary>
        [MaxLength(100)]
        public virtual string MandatsReferenz
        {
            get { return Get<string>(_mandatsReferenz, "MandatsReferenz"); }
            set { Set<string>(ref _mandatsReferenz, value, "MandatsReferenz"); }
        }
        protected string _mandatsReferenz;

        /// <summary>
        /// EndToEndID
        /// 
        /// </summary>
        [Column("cEndToEndID", TypeName = "nvarchar")]
        /// <summary>
        ///  Die End-to-End-Referenz.
        /// </summary>
        [MaxLength(35)]
        public virtual string EndToEndID
        {
            get { return Get<string>(_endToEndID, "EndToEndID"); }
            set { Set<string>(ref _endToEndID, value, "EndToEndID"); }
        }
        protected string _endToEndID;

        /// <summary>
        /// GlaeubigerID
        /// 
        /// </summary>
        [Column("cGlaeubigerID", TypeName = "nvarchar")]
        /// <summary>
        ///  Glaeubiger-Identifikationsnummer (Pflichtfeld).
        ///  Soll verwendet werden.
        ///  Name/Format je nach Überweisungsart (SEPA) verschieden.
        ///  Pflichtangabe bei SEPA Lastschrift.
        /// </summary>
        [MaxLength(35)]
        public virtual string GlaeubigerID
        {
            get { return Get<string>(_glaeubigerID, "GlaeubigerID"); }
            set { Set<string>(ref _glaeubigerID, value, "GlaeubigerID"); }
        }
        protected string _glaeubigerID;

		#endregion //Properties

		#region Copy Methods

	    /// <summary>
        /// Copy all property values from this instance to an entity
        /// </summary>
        /// <param name="item">The entity to copy to</param>
        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                RechnungZahlungsinfoEntityBase target = item as RechnungZahlungsinfoEntityBase;
                if (target != null)
                {
                    if (target != null)
                        this.CopyTo(target);
                }
            }
        }

        /// <summary>
        /// Copy all property values from this instance to an entity
        /// </summary>
        /// <param name="entity">The entity to copy to</param>
        protected virtual void CopyTo(RechnungZahlungsinfoEntityBase entity)
        {
            entity._rechnungId = this._rechnungId;
            entity._kontoInhaber = this._kontoInhaber;
            entity._bankname = this._bankname;
            entity._iBAN = this._iBAN;
            entity._bIC = this._bIC;
            entity._puiZahlungsinfo = this._puiZahlungsinfo;
            entity._typ = this._typ;
            entity._faelligkeitsdatum = this._faelligkeitsdatum;
            entity._verwendungszweck = this._verwendungszweck;
            entity._referenzEmail = this._referenzEmail;
            entity._mandatsReferenz = this._mandatsReferenz;
            entity._endToEndID = this._endToEndID;
            entity._glaeubigerID = this._glaeubigerID;
        }
        #endregion //Copy Methods


        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungZahlungsinfo = new PrimaryKeyConstraint("PK_Rechnung_tRechnungZahlungsinfo", new string[] {"kRechnung"});
        } //Constraints
    }//BaseEntity
}//Namespace
