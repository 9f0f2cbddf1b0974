using System;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Rechnung
{
    public class RechnungAusgabeDateienEntity: RechnungAusgabeDateienEntityBase
    {
		/// <summary>
        /// Enumeration über die unterschiedlichen möglichen Ausgabearten für PDF Exporte
        /// </summary>
		public enum AusgabeTyp : int
		{
			/// <summary>
            /// Rechnung in Druckwarteschlange gestellt
			/// </summary>
			Drucken = 1,
			/// <summary>
            /// Rechnung gemailt
			/// </summary>
			Mailen,
			/// <summary>
            /// Versandanzeige gemailt
			/// </summary>
			VersandMail,
			/// <summary>
            /// Bankverbindungsdaten gemailt
			/// </summary>
			ZahlungMail,
			/// <summary>
            /// Rechnung exportiert
			/// </summary>
			Export,
			/// <summary>
            /// Rechnung gefaxt
			/// </summary>
			Fax,
			/// <summary>
            /// Rechnung gespeichert
			/// </summary>
			Speichern
		}
		/// <summary>
		/// Creates a new entity instance with standard values.
		/// </summary>
		/// <param name="rechnungId">Id of the RechnungsKopf associated with this EntityType.</param>
		/// <param name="ausgabeTyp">Typ of the output</param>
		/// <param name="kBenutzer">User associated with this output</param>
		/// <param name="exception">Error of the output, if any</param>
		public static RechnungAusgabeDateienEntity CreateNew(int rechnungId, AusgabeTyp ausgabeTyp, int kBenutzer, Exception exception = null )
		{
			// Builds one output log row for an invoice; the caller still has to save it.
			RechnungAusgabeDateienEntity entity = new RechnungAusgabeDateienEntity();
			entity.RechnungId = rechnungId;
			// Takes the local clock time, not UTC.
			entity.Ausgabedatum = DateTime.Now;
			// Stores the enum's number, so Drucken is 1 and Speichern is 7; reordering the members
			// changes what gets stored.
			entity.Ausgabeart = (int)ausgabeTyp;
			// The full exception text, stack trace included, can be longer than the 2000
			// characters the column allows.
			entity.Fehlermeldung = exception != null ? exception.ToString() : null;
			entity.BenutzerId = kBenutzer;
			// Left empty because no template is known here.
			entity.VorlageId = null;
			return entity;
		}
    }
}
