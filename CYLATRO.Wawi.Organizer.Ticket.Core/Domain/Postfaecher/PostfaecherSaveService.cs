/*
 * Writes both mailbox lists to the ticket database in one transaction, outgoing mailboxes before
 * incoming ones. Each list is written row by row, insert or update, and new rows have their
 * identity written back into the model's Key. A keep list is then built from all the models' keys,
 * and every stored row whose key is not in it is deleted. Writing outgoing mailboxes first gives
 * new ones their keys before incoming mailboxes refer to them as reply mailbox. ChannelParameters
 * supplies the columns both kinds share, and each loop adds its own.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Shared.Obfuscation;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher
{
    /// <summary>
    /// Stores the mailboxes as the mailbox management holds them, in one transaction: new ones are inserted (and get
    /// their key), the others updated, stored ones missing from the lists deleted; incoming mailboxes keep their groups
    /// and, after a change of the mail age, lose their IMAP start point, after a change of the protocol
    /// also their fetched uids. Passwords are stored obfuscated.
    /// </summary>
    public static class PostfaecherSaveService
    {
        /// <summary>
        /// Inserts an outgoing mailbox and returns the new identity as INT in the same batch, which
        /// Scalar reads as the result.
        /// </summary>
        internal const string InsertAusgangSql = @"INSERT INTO Ticketsystem.tEmailAusgangskanal (cName, cServer, nPort, nVerschluesselung, cBenutzer, cPasswort,
    cEmailAdresse, nStandard, kStatusNachAntwort, nAuthentifizierung, nOauthProvider, kOauthToken)
VALUES (@cName, @cServer, @nPort, @nVerschluesselung, @cBenutzer, @cPasswort, @cEmailAdresse, @nStandard, @kStatusNachAntwort,
    @nAuthentifizierung, @nOauthProvider, @kOauthToken);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        /// <summary>
        /// Every column is rewritten from the model, so each column takes the model's current
        /// value.
        /// </summary>
        internal const string UpdateAusgangSql = @"UPDATE Ticketsystem.tEmailAusgangskanal SET cName = @cName, cServer = @cServer, nPort = @nPort,
    nVerschluesselung = @nVerschluesselung, cBenutzer = @cBenutzer, cPasswort = @cPasswort, cEmailAdresse = @cEmailAdresse, nStandard = @nStandard,
    kStatusNachAntwort = @kStatusNachAntwort, nAuthentifizierung = @nAuthentifizierung, nOauthProvider = @nOauthProvider, kOauthToken = @kOauthToken
WHERE kEmailAusgangskanal = @kEmailAusgangskanal";

        internal const string DeleteAusgangSql = @"UPDATE Ticketsystem.tEmailEingangskanal SET kEmailAusgangskanal = NULL
WHERE kEmailAusgangskanal NOT IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kBehalten, ','));
DELETE FROM Ticketsystem.tEmailAusgangskanal WHERE kEmailAusgangskanal NOT IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kBehalten, ','));";

        internal const string InsertEingangSql = @"INSERT INTO Ticketsystem.tEmailEingangskanal (cName, nProtokoll, cServer, nPort, nVerschluesselung, cBenutzer, cPasswort,
    cEmailAdresse, nIntervallMinuten, nMaxAlterTage, kStatusNeueNachricht, kStatusNeueAntwort, nGeleseneAbholen, nLoeschModus, kEmailAusgangskanal,
    nAuthentifizierung, nOauthProvider, kOauthToken)
VALUES (@cName, @nProtokoll, @cServer, @nPort, @nVerschluesselung, @cBenutzer, @cPasswort, @cEmailAdresse, @nIntervallMinuten, @nMaxAlterTage,
    @kStatusNeueNachricht, @kStatusNeueAntwort, @nGeleseneAbholen, @nLoeschModus, @kEmailAusgangskanal, @nAuthentifizierung, @nOauthProvider, @kOauthToken);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        internal const string UpdateEingangSql = @"UPDATE Ticketsystem.tEmailEingangskanal SET cName = @cName, nProtokoll = @nProtokoll, cServer = @cServer,
    nPort = @nPort, nVerschluesselung = @nVerschluesselung, cBenutzer = @cBenutzer, cPasswort = @cPasswort, cEmailAdresse = @cEmailAdresse,
    nIntervallMinuten = @nIntervallMinuten, nMaxAlterTage = @nMaxAlterTage, kStatusNeueNachricht = @kStatusNeueNachricht,
    kStatusNeueAntwort = @kStatusNeueAntwort, nGeleseneAbholen = @nGeleseneAbholen, nLoeschModus = @nLoeschModus,
    kEmailAusgangskanal = @kEmailAusgangskanal, nAuthentifizierung = @nAuthentifizierung, nOauthProvider = @nOauthProvider, kOauthToken = @kOauthToken,
    nNeuesteUidImap = CASE WHEN @nStartpunktZuruecksetzen = 1 THEN NULL ELSE nNeuesteUidImap END
WHERE kEmailEingangskanal = @kEmailEingangskanal";

        /// <summary>
        /// Group links and fetched uids of each incoming mailbox not kept are removed before the
        /// mailbox rows themselves, so no child row is left pointing at a deleted mailbox.
        /// </summary>
        internal const string DeleteEingangSql = @"DELETE FROM Ticketsystem.tEmailEingangskanalGruppe WHERE kEmailEingangskanal NOT IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kBehalten, ','));
DELETE FROM Ticketsystem.tEmailUid WHERE kEmailEingangskanal NOT IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kBehalten, ','));
DELETE FROM Ticketsystem.tEmailEingangskanal WHERE kEmailEingangskanal NOT IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kBehalten, ','));";

        /// <summary>
        /// Uids fetched under the old protocol are dropped together with the start point.
        /// </summary>
        internal const string DeleteUidsSql = "DELETE FROM Ticketsystem.tEmailUid WHERE kEmailEingangskanal = @kEmailEingangskanal";

        internal const string DeleteGruppenSql = "DELETE FROM Ticketsystem.tEmailEingangskanalGruppe WHERE kEmailEingangskanal = @kEmailEingangskanal";

        internal const string InsertGruppeSql = "INSERT INTO Ticketsystem.tEmailEingangskanalGruppe (kEmailEingangskanal, kGruppe) VALUES (@kEmailEingangskanal, @kGruppe)";

        /// <summary>
        /// Callers pass the complete lists, because any stored mailbox not in them is deleted. New
        /// models get their Key replaced by the stored identity, which the caller can read
        /// afterwards.
        /// </summary>
        public static void SavePostfaecher(ICollection<EmailEingangskanalModel> eingangspostfaecher, ICollection<EmailAusgangskanalModel> ausgangspostfaecher)
        {
            using var connection = TicketsystemDatabase.Open();
            // All statements share this transaction. If anything throws before Commit, disposing
            // the uncommitted transaction discards every change made so far.
            using var transaction = connection.BeginTransaction();
            foreach (var ausgang in ausgangspostfaecher)
            {
                // One parameter array serves both insert and update; the insert statement does not
                // reference @kEmailAusgangskanal.
                var parameters = ChannelParameters(ausgang).Concat(new (string, object)[]
                {
                    ("@nStandard", ausgang.Standard),
                    ("@kStatusNachAntwort", TicketsystemDatabase.KeyOrNull(ausgang.AutomatischerStatusNachDemAntworten)),
                    ("@kEmailAusgangskanal", ausgang.Key.Identifier),
                }).ToArray();
                if (ausgang.Key.IsNew())
                {
                    // The key written back here is read below by incoming mailboxes for their
                    // kEmailAusgangskanal, and it is in the keep list built next, so the new row
                    // is not deleted straight away.
                    ausgang.Key = new EmailAusgangskanalKey(Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertAusgangSql, parameters)));
                }
                else
                {
                    TicketsystemDatabase.Execute(connection, transaction, UpdateAusgangSql, parameters);
                }
            }

            // Runs after all inserts, so the freshly assigned keys are kept too.
            TicketsystemDatabase.Execute(connection, transaction, DeleteAusgangSql, ("@kBehalten", TicketsystemDatabase.IdList(ausgangspostfaecher.Select(a => a.Key.Identifier))));

            foreach (var eingang in eingangspostfaecher)
            {
                // A reply mailbox whose key is still new contributes null. That only happens when
                // the referenced model is not one of the objects saved above. The start point is
                // reset when requested or when the protocol changed.
                var parameters = ChannelParameters(eingang).Concat(new (string, object)[]
                {
                    ("@nProtokoll", (int)eingang.Protocol),
                    ("@nIntervallMinuten", eingang.IntervalInMinutes),
                    ("@nMaxAlterTage", eingang.MaxAgeOfMailInDays),
                    ("@kStatusNeueNachricht", TicketsystemDatabase.KeyOrNull(eingang.StatusNeueNachricht)),
                    ("@kStatusNeueAntwort", TicketsystemDatabase.KeyOrNull(eingang.StatusNeueAntwort)),
                    ("@nGeleseneAbholen", eingang.GeleseneNachrichtenAbholen),
                    ("@nLoeschModus", (int)eingang.NachrichtenNachDemAbholenLoeschen),
                    ("@kEmailAusgangskanal", eingang.EmailAusgangskanal is { } antwort && !antwort.Key.IsNew() ? antwort.Key.Identifier : null),
                    ("@nStartpunktZuruecksetzen", eingang.ResetNeuesteUniqueIdImap || eingang.IsProtocolChanged),
                    ("@kEmailEingangskanal", eingang.Key.Identifier),
                }).ToArray();
                if (eingang.Key.IsNew())
                {
                    eingang.Key = new EmailEingangskanalKey(Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertEingangSql, parameters)));
                }
                else
                {
                    TicketsystemDatabase.Execute(connection, transaction, UpdateEingangSql, parameters);
                    // Group links are replaced as a whole: all stored ones are removed, and the
                    // loop below inserts the model's current GruppeKeys. A new mailbox has none to
                    // remove.
                    TicketsystemDatabase.Execute(connection, transaction, DeleteGruppenSql, ("@kEmailEingangskanal", eingang.Key.Identifier));
                    if (eingang.IsProtocolChanged)
                    {
                        // A protocol change drops the fetched uids as well as the start point,
                        // while a plain reset request keeps the uids.
                        TicketsystemDatabase.Execute(connection, transaction, DeleteUidsSql, ("@kEmailEingangskanal", eingang.Key.Identifier));
                    }
                }

                foreach (var gruppe in eingang.GruppeKeys)
                {
                    TicketsystemDatabase.Execute(connection, transaction, InsertGruppeSql, ("@kEmailEingangskanal", eingang.Key.Identifier), ("@kGruppe", gruppe.Identifier));
                }
            }

            // Runs only after all inserts, for the same reason as the outgoing delete.
            TicketsystemDatabase.Execute(connection, transaction, DeleteEingangSql, ("@kBehalten", TicketsystemDatabase.IdList(eingangspostfaecher.Select(e => e.Key.Identifier))));
            transaction.Commit();
        }

        /// <summary>
        /// Missing server and address become empty strings, enums are passed as their int values,
        /// and an OAuth token that is null or OAuthTokenKey.None is stored as null.
        /// </summary>
        private static IEnumerable<(string, object)> ChannelParameters(EmailChannelModelBase channel) => new (string, object)[]
        {
            ("@cName", channel.Name),
            ("@cServer", channel.ServerAddress ?? string.Empty),
            ("@nPort", channel.ServerPort),
            ("@nVerschluesselung", (int)channel.Cryptography),
            ("@cBenutzer", channel.Username),
            ("@cPasswort", Obfuscator.Obfuscate(channel.UserPassword)),
            ("@cEmailAdresse", channel.EmailAddress ?? string.Empty),
            ("@nAuthentifizierung", (int)channel.AuthentificationMode),
            ("@nOauthProvider", (int)channel.OauthProvider),
            ("@kOauthToken", channel.OauthTokenKey is { } token && token != OAuthTokenKey.None ? token.Value : null),
        };
    }
}
