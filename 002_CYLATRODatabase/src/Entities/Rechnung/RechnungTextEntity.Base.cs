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
	[Table("tRechnungText", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
    /// <summary>
    ///  Die Tabelle selbst speichert die Rechnungstexte.
    ///  Im Falle der Anlage einer Rechnung sind diese Texte zunächst leer und werden bei Generierung der Rechnungs-XML mit dem aktuellen Rechnungstext gefüllt.
    /// </summary>
	public class RechnungTextEntityBase : EntityBase
	{		
		#region Properties

        /// <summary>
        /// Rechnungs-ID
        /// 
        /// </summary>
        [Column("kRechnung", TypeName = "int")]
        /// <summary>
        ///  Die ID der Rechnung für die der Text gespeichert wird.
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
        /// Rechnungstext
        /// 
        /// </summary>
        [Column("cRechnungstext", TypeName = "nvarchar")]
        /// <summary>
        ///  Enthält den Text für die Rechnung inkl. der Artikel.
        /// </summary>
        public virtual string Rechnungstext
        {
            get { return Get<string>(_rechnungstext, "Rechnungstext"); }
            set { Set<string>(ref _rechnungstext, value, "Rechnungstext"); }
        }
        protected string _rechnungstext;

        /// <summary>
        /// Anmerkung
        /// 
        /// </summary>
        [Column("cAnmerkung", TypeName = "nvarchar")]
        /// <summary>
        ///  Enthält eine Anmerkung für den Rechnungstext.
        /// </summary>
        public virtual string Anmerkung
        {
            get { return Get<string>(_anmerkung, "Anmerkung"); }
            set { Set<string>(ref _anmerkung, value, "Anmerkung"); }
        }
        protected string _anmerkung;

        /// <summary>
        /// Hinweis
        /// 
        /// </summary>
        [Column("cHinweis", TypeName = "nvarchar")]
        /// <summary>
        ///  Enthält einen Hinweis für den Rechnungstext.
        /// </summary>
        public virtual string Hinweis
        {
            get { return Get<string>(_hinweis, "Hinweis"); }
            set { Set<string>(ref _hinweis, value, "Hinweis"); }
        }
        protected string _hinweis;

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
                RechnungTextEntityBase target = item as RechnungTextEntityBase;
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
        protected virtual void CopyTo(RechnungTextEntityBase entity)
        {
            entity._rechnungId = this._rechnungId;
            entity._rechnungstext = this._rechnungstext;
            entity._anmerkung = this._anmerkung;
            entity._hinweis = this._hinweis;
        }
        #endregion //Copy Methods


        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungText = new PrimaryKeyConstraint("PK_Rechnung_tRechnungText", new string[] {"kRechnung"});
        } //Constraints
    }//BaseEntity
}//Namespace
