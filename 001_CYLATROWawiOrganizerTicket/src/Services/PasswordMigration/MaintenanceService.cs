/*
 * Runs one-time maintenance. On first run it moves email channel passwords from the secure vault
 * into database migration records, then empties and removes the vault entry and records that the
 * migration has run.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using cylatroCore.Classes.Encryption;
using CYLATRO.Database;
using CYLATRO.Shared.Obfuscation;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Maintenance;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.PasswordMigration
{
	[ExcludeFromCodeCoverage]
	public class MaintenanceService
	{
		private readonly ISettingsRepository _settingsRepository;

		public MaintenanceService(ISettingsRepository settingsRepository)
		{
			_settingsRepository = settingsRepository;
		}

		private void DoCommunicationChannelPasswordMigration()
		{
			var ausgangspasswoerterMigration = new List<EmailAusgangskanalPasswordMigrationEntity>();
			var eingangspasswoerterMigration = new List<EmailEingangskanalPasswordMigrationEntity>();
			if (SecureVault.Instance.TryGet(out EmailKommunikationskanalPasswordsCryptoCategory passwords))
			{
				foreach (var ausgangspasswort in passwords.AusgangskanalPasswords)
				{
					ausgangspasswoerterMigration.Add(new EmailAusgangskanalPasswordMigrationEntity
					{
						Key = ausgangspasswort.EmailAusgangskanalKey.Identifier,
						Password = Obfuscator.Obfuscate(ausgangspasswort.Password)
					});
				}

				foreach (var eingangspasswort in passwords.EingangskanalPasswords)
				{
					eingangspasswoerterMigration.Add(new EmailEingangskanalPasswordMigrationEntity
					{
						Key = eingangspasswort.EmailEingangskanalKey.Identifier,
						Password = Obfuscator.Obfuscate(eingangspasswort.Password)
					});
				}
			}
			else
			{
				return;
			}

			// The vault is emptied only after both lists are written, so if writing throws, the
			// passwords stay in the vault.
			using (var connection = DbConnectionManager.Current.GetDbConnection())
			{
				connection.Open();
				connection.CreateOrUpdate(ausgangspasswoerterMigration);
				connection.CreateOrUpdate(eingangspasswoerterMigration);
			}

			passwords.AusgangskanalPasswords.Clear();
			passwords.EingangskanalPasswords.Clear();
			SecureVault.Instance.Set(passwords);
			SecureVault.Instance.Delete<EmailKommunikationskanalPasswordsCryptoCategory>();
		}

		internal void DoMaintenanceTasks()
		{
			var settingsRepository = _settingsRepository;
			// The flag is set after the migration returns, even when the vault was empty. An
			// exception skips the flag, so the migration is tried again on the next call.
			if (!settingsRepository.CommunicationChannelPasswordMigrationHasRun())
			{
				DoCommunicationChannelPasswordMigration();
				settingsRepository.MarkCommunicationChannelPasswordMigrationHasRun();
			}
		}
	}
}
