/*
 * Creates and reads Amazon VCS upload data rows for invoices and credit notes. The create methods
 * build one entity per distinct id, stamped with the given user, file size 0, status 0 and the
 * current UTC time. They insert the whole list in a single Create call and return that same list.
 * The read methods fetch existing rows by document id in chunks from InSetsOf(300) and concatenate
 * the results.
 */
using CYLATRO.Database.Entities.Amazon;
using cylatroTools.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CYLATRO.Database.Repositories.Amazon
{
	public class VcsUploadDataRepository : VcsUploadDataRepositoryBase
	{
		public VcsUploadDataRepository(DbConnectionFactory factory) : base(factory)
		{
		}

		public VcsUploadDataRepository(IDatabaseConnection connection) : base(connection)
		{
		}

		public VcsUploadDataRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{
		}

		public List<VcsUploadDataEntity> CreateVcsInvoiceEntries(IEnumerable<int> ids, int angemeldeterBenutzer)
		{
			// Distinct prevents duplicate rows for repeated ids, so input [5, 5, 7] creates two
			// entities.
			var itemsToBeCreated = ids.Distinct()
									  .Select(key => new VcsUploadDataEntity
									  {
										  RechnungId = key,
										  BenutzerId = angemeldeterBenutzer,
										  FileSizeKB = 0,
										  ErstellDatum = DateTime.UtcNow,
										  Status = 0
									  })
									  .ToList();

			GetConnection().Create(itemsToBeCreated);

			// The returned list holds the same instances that were handed to Create.
			return itemsToBeCreated;
		}

		public List<VcsUploadDataEntity> GetVcsInvoiceEntries(IEnumerable<int> rechnungKeys)
		{
			var returnValue = new List<VcsUploadDataEntity>();

			// Keys are deduplicated before chunking, so no id appears twice across the IN lists.
			// An invoice with several rows returns all of them.
			foreach (var inItems in rechnungKeys.Distinct().InSetsOf(300))
			{
				returnValue.AddRange(GetConnection().Query<VcsUploadDataEntity>("SELECT *" + Environment.NewLine +
																				"FROM Amazon.tVcsUploadData" + Environment.NewLine +
																				$"WHERE tVcsUploadData.kRechnung IN ({string.Join(", ", inItems)});"));
			}

			return returnValue;
		}

		public List<VcsUploadDataEntity> CreateVcsInvoiceCorrectionEntries(IEnumerable<int> ids, int angemeldeterBenutzer)
		{
			// Mirrors the invoice variant but sets GutschriftId instead of RechnungId.
			var itemsToBeCreated = ids.Distinct()
									  .Select(key => new VcsUploadDataEntity
									  {
										  GutschriftId = key,
										  BenutzerId = angemeldeterBenutzer,
										  FileSizeKB = 0,
										  ErstellDatum = DateTime.UtcNow,
										  Status = 0
									  })
									  .ToList();

			GetConnection().Create(itemsToBeCreated);

			return itemsToBeCreated;
		}

		public List<VcsUploadDataEntity> GetVcsInvoiceCorrectionEntries(IEnumerable<int> rechnungskorrekturKeys)
		{
			var returnValue = new List<VcsUploadDataEntity>();

			// Same chunked lookup as for invoices, filtered on kGutschrift.
			foreach (var inItems in rechnungskorrekturKeys.Distinct().InSetsOf(300))
			{
				returnValue.AddRange(GetConnection().Query<VcsUploadDataEntity>("SELECT *" + Environment.NewLine +
																				"FROM Amazon.tVcsUploadData" + Environment.NewLine +
																				$"WHERE tVcsUploadData.kGutschrift IN ({string.Join(", ", inItems)});"));
			}

			return returnValue;
		}
	}
}
