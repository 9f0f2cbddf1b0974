/*
 * Fills the Amazon VCS upload queue for invoices and credit notes. For a batch of document ids,
 * private helpers use joined queries to resolve each document's Amazon user. The public create
 * methods keep one row per document and write queue entities with zero attempts through
 * CreateOrUpdate, keyed on the document column. Two existence checks report whether a queue row
 * already references a given invoice or credit note.
 */
using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Database.Structure;
using cylatroTools.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CYLATRO.Database.Repositories.Amazon
{
	public class VcsUploadDataQueueRepository : VcsUploadDataQueueRepositoryBase
	{
		public VcsUploadDataQueueRepository(DbConnectionFactory factory) : base(factory)
		{
		}

		public VcsUploadDataQueueRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public VcsUploadDataQueueRepository(IDatabaseConnection connection) : base(connection)
		{
		}

		/// <summary>
		/// Credit notes that the lookup cannot link to a positive Amazon user get no queue row.
		/// </summary>
		public void CreateEntryByInvoiceCorrection(IEnumerable<int> gutschriftIds, byte vcsTyp)
		{
			// Positions of one credit note can belong to orders of different users, which yields
			// several rows per document. Grouping by document and taking the first row keeps
			// exactly one entry, carrying whichever user the query returned first.
			var itemsToCreate = GetUserIdByInvoiceCorrection(gutschriftIds).GroupBy(item => item.VorgangId)
																	  .Select(item => item.First());

			// The constraint tells CreateOrUpdate to match rows on kGutschrift instead of the
			// table's own key, and every written entity starts with Versuche 0.
			GetConnection().CreateOrUpdate(
				itemsToCreate.Select(
					item =>
						new VcsUploadDataQueueEntity
						{
							GutschriftId = item.VorgangId,
							Typ = vcsTyp,
							Versuche = 0,
							UserId = item.UserId
						}), new PrimaryKeyConstraint("Amazon_tVcsUploadDataQueue_kGutschrift", new Collection<string> { "kGutschrift" }));
		}

		/// <summary>
		/// The lookup uses only inner joins, so invoices without a position linked to an Amazon
		/// order position produce no queue row.
		/// </summary>
		public void CreateEntryByInvoice(IEnumerable<int> rechnungsIds, byte vcsTyp)
		{
			var itemsToCreate = GetUserIdByInvoice(rechnungsIds).GroupBy(item => item.VorgangId)
																	  .Select(item => item.First());

			// Here the matching column for CreateOrUpdate is kRechnung, which mirrors the credit
			// note variant.
			GetConnection().CreateOrUpdate(
				itemsToCreate.Select(
					item =>
						new VcsUploadDataQueueEntity
						{
							RechnungId = item.VorgangId,
							Typ = vcsTyp,
							Versuche = 0,
							UserId = item.UserId
						}), new PrimaryKeyConstraint("Amazon_tVcsUploadDataQueue_kRechnung", new Collection<string> { "kRechnung" }));
		}

		/// <summary>
		/// Counts the queue rows for the invoice and reports true when the count exceeds zero.
		/// </summary>
		public bool ExistsByRechnung(int rechnungId)
		{
			return GetConnection().ExecuteScalar<int>(
									"SELECT COUNT(*)" + Environment.NewLine +
									"FROM Amazon.tVcsUploadDataQueue " + Environment.NewLine +
									"WHERE tVcsUploadDataQueue.kRechnung = @Id",
									new SqlParameter("@Id", rechnungId)) > 0;
		}

		public bool ExistsByGutschrift(int gutschriftId)
		{
			return GetConnection().ExecuteScalar<int>(
									"SELECT COUNT(*)" + Environment.NewLine +
									"FROM Amazon.tVcsUploadDataQueue " + Environment.NewLine +
									"WHERE tVcsUploadDataQueue.kGutschrift = @Id",
									new SqlParameter("@Id", gutschriftId)) > 0;
		}

		/// <summary>
		/// Maps each invoice to the Amazon users of the orders behind its positions. GROUP BY
		/// collapses repeated positions into one row per user and invoice pair.
		/// </summary>
		private IEnumerable<VorgangToAmazonUser> GetUserIdByInvoice(IEnumerable<int> rechnungIds)
		{
			var returnValue = new List<VorgangToAmazonUser>();

			// Ids are inlined into the IN list rather than passed as parameters, one query per
			// chunk from InSetsOf(300). Because they are ints, the joined text holds only digits
			// and separators.
			foreach (var chunk in rechnungIds.InSetsOf(300))
			{
				returnValue.AddRange(GetConnection().Query<VorgangToAmazonUser>(
											"SELECT pf_amazon_bestellung.kUser, tRechnungPosition.kRechnung AS kVorgang" + Environment.NewLine +
											"FROM Rechnung.tRechnungPosition " + Environment.NewLine +
											"JOIN Verkauf.tAuftragPosition ON tAuftragPosition.kAuftragPosition = tRechnungPosition.kAuftragPosition" + Environment.NewLine +
											"JOIN dbo.pf_amazon_bestellungpos ON tAuftragPosition.kAmazonBestellungPos = pf_amazon_bestellungpos.kAmazonBestellungPos" + Environment.NewLine +
											"JOIN dbo.pf_amazon_bestellung  ON pf_amazon_bestellungpos.kAmazonBestellung = pf_amazon_bestellung.kAmazonBestellung" + Environment.NewLine +
											$"WHERE tRechnungPosition.kRechnung IN ({string.Join(", ", chunk)})" + Environment.NewLine +
											"GROUP BY pf_amazon_bestellung.kUser, tRechnungPosition.kRechnung"));

			}

			return returnValue;
		}

		/// <summary>
		/// Left joins let positions without an Amazon order row fall back to tAuftrag.kAmazonUser.
		/// When both sources are null, ISNULL yields 0.
		/// </summary>
		private IEnumerable<VorgangToAmazonUser> GetUserIdByInvoiceCorrection(IEnumerable<int> rechnungskorrekturIds)
		{
			var returnValue = new List<VorgangToAmazonUser>();

			foreach (var chunk in rechnungskorrekturIds.InSetsOf(300))
			{
				// Rows whose user is not positive, such as the 0 fallback, are dropped after each
				// chunk, so those credit notes never reach the queue.
				returnValue.AddRange(GetConnection().Query<VorgangToAmazonUser>(
											@"
SELECT ISNULL(pf_amazon_bestellung.kUser, ISNULL(tAuftrag.kAmazonUser, 0)) AS kUser, tgutschrift.kGutschrift AS kVorgang
FROM dbo.tgutschrift 
JOIN Rechnung.tRechnungPosition ON tRechnungPosition.kRechnung = tgutschrift.kRechnung
JOIN Verkauf.tAuftragPosition ON tAuftragPosition.kAuftragPosition = tRechnungPosition.kAuftragPosition
JOIN Verkauf.tAuftrag ON tAuftrag.kAuftrag = tAuftragPosition.kAuftrag
LEFT JOIN dbo.pf_amazon_bestellungpos ON tAuftragPosition.kAmazonBestellungPos = pf_amazon_bestellungpos.kAmazonBestellungPos
LEFT JOIN dbo.pf_amazon_bestellung ON pf_amazon_bestellungpos.kAmazonBestellung = pf_amazon_bestellung.kAmazonBestellung
WHERE tgutschrift.kGutschrift IN (" + string.Join(", ", chunk) + ")" + Environment.NewLine +
"GROUP BY ISNULL(pf_amazon_bestellung.kUser, ISNULL(tAuftrag.kAmazonUser, 0)), tgutschrift.kGutschrift;").Where(item => item.UserId > 0));
			}

			return returnValue;
		}

		/// <summary>
		/// Shared result row for both lookups: kVorgang holds an invoice id or a credit note id,
		/// depending on the query.
		/// </summary>
		private class VorgangToAmazonUser
		{
			[Column("kUser")] public int UserId { get; set; }
			[Column("kVorgang")] public int VorgangId { get; set; }
		}

	}
}
