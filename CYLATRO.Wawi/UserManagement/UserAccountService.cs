/*
 * Turns the login named in the settings into a user account and a set of right names, by three
 * queries on one connection from the factory. The Lazy runs Load on the first access to
 * CurrentUser or AuthorizeCurrentUser and keeps the result for the service's lifetime; an
 * exception from Load is kept as well and rethrown on every later access. Rights are matched by
 * name against the set, and holding the administrator right passes every check.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Database;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Wawi.UserManagement.Contracts;
using Microsoft.Extensions.Configuration;

namespace CYLATRO.Wawi.UserManagement
{
    /// <summary>
    /// The signed-in user and the user's rights, read from the database once on first use.
    /// Signing in is a plain stand-in: the settings name the user (User:Login) and the client
    /// (User:Mandant); there is no password check. The user comes from dbo.tBenutzer (active
    /// users only), the rights from dbo.tBenutzerRecht (script Benutzerrechte.sql); the right
    /// named "Administrator" makes the user an administrator, who holds every right.
    /// </summary>
    public sealed class UserAccountService : IUserAccountService
    {
        /// <summary>
        /// Matched without regard to case, since the right set uses OrdinalIgnoreCase.
        /// </summary>
        public const string AdministratorRecht = "Administrator";

        /// <summary>
        /// If more than one active row shares the login, Load takes the first one returned.
        /// </summary>
        public const string SelectBenutzer = """
            SELECT tBenutzer.kBenutzer, tBenutzer.cLogin, tBenutzer.cName, tBenutzer.kFirma
            FROM dbo.tBenutzer
            WHERE tBenutzer.cLogin = @cLogin AND tBenutzer.nAktiv = 1
            """;

        /// <summary>
        /// The ordering makes the lowest firm key win when the user has several firms in the
        /// connected client.
        /// </summary>
        public const string SelectFirmaOfMandant = """
            SELECT tBenutzerFirma.kFirma
            FROM dbo.tBenutzerFirma
            WHERE tBenutzerFirma.kBenutzer = @kBenutzer AND tBenutzerFirma.kMandant = @kMandant
            ORDER BY tBenutzerFirma.kFirma
            """;

        public const string SelectRechte = """
            SELECT tBenutzerRecht.cRecht
            FROM dbo.tBenutzerRecht
            WHERE tBenutzerRecht.kBenutzer = @kBenutzer
            """;

        private readonly string _login;
        private readonly Func<IDbConnection> _connectionFactory;
        private readonly Lazy<(UserAccount User, HashSet<string> Rechte)> _account;

        /// <summary>
        /// A missing or non-numeric User:Mandant gives client 1; the connection is only requested
        /// inside Load, so the database set-up must be done before the first access.
        /// </summary>
        public UserAccountService(IConfiguration settings)
            : this(settings["User:Login"], new MandantKey(int.TryParse(settings["User:Mandant"], out var mandant) ? mandant : 1),
                   () => DbConnectionManager.Current.GetDatabaseConnection())
        {
        }

        public UserAccountService(string login, MandantKey connectedMandantKey, Func<IDbConnection> connectionFactory)
        {
            _login = login;
            ConnectedMandantKey = connectedMandantKey;
            _connectionFactory = connectionFactory;
            _account = new Lazy<(UserAccount, HashSet<string>)>(Load);
        }

        public IUserAccount CurrentUser => _account.Value.User;

        public MandantKey ConnectedMandantKey { get; }

        /// <summary>
        /// The right's ToString name is looked up, so a stored "ticket " matches a right named
        /// Ticket after trimming; administrators pass without the lookup.
        /// </summary>
        public bool AuthorizeCurrentUser(BenutzerRecht recht)
        {
            var (user, rechte) = _account.Value;
            return user.UserIsAdmin || rechte.Contains(recht.ToString());
        }

        private (UserAccount, HashSet<string>) Load()
        {
            if (string.IsNullOrWhiteSpace(_login))
                throw new InvalidOperationException("No user is named in the settings (User:Login).");

            // Disposed when Load returns, after all three queries.
            using var connection = _connectionFactory();
            var benutzer = connection.Query<BenutzerRow>(SelectBenutzer, new { cLogin = _login }).FirstOrDefault()
                           ?? throw new InvalidOperationException($"The user '{_login}' does not exist or is not active.");

            var firma = connection.Query<FirmaRow>(SelectFirmaOfMandant, new { kBenutzer = benutzer.kBenutzer, kMandant = ConnectedMandantKey.kMandant })
                                  .Select(row => row.kFirma)
                                  .DefaultIfEmpty(benutzer.kFirma ?? 0)
                                  .First();

            // Null, blank and padded names are trimmed and dropped before the set is built, so
            // duplicates differing only in case count once.
            var rechte = connection.Query<RechtRow>(SelectRechte, new { kBenutzer = benutzer.kBenutzer })
                                   .Select(row => row.cRecht?.Trim())
                                   .Where(recht => !string.IsNullOrEmpty(recht))
                                   .ToHashSet(StringComparer.OrdinalIgnoreCase);

            // A blank cName falls back to the login; the admin flag comes from the same right set
            // used by AuthorizeCurrentUser.
            var user = new UserAccount(
                new BenutzerKey(benutzer.kBenutzer),
                string.IsNullOrWhiteSpace(benutzer.cName) ? benutzer.cLogin : benutzer.cName,
                rechte.Contains(AdministratorRecht),
                firma > 0 ? new FirmaKey(firma) : null);
            return (user, rechte);
        }

        private sealed class UserAccount(BenutzerKey benutzerKey, string userDisplayName, bool userIsAdmin, FirmaKey primaryBenutzerFirmaKey) : IUserAccount
        {
            public BenutzerKey BenutzerKey { get; } = benutzerKey;

            public string UserDisplayName { get; } = userDisplayName;

            public bool UserIsAdmin { get; } = userIsAdmin;

            public FirmaKey PrimaryBenutzerFirmaKey { get; } = primaryBenutzerFirmaKey;
        }

        /// <summary>
        /// Row shapes for the three queries; the Column attributes give the result column each
        /// property is read from.
        /// </summary>
        internal sealed class BenutzerRow
        {
            [Column("kBenutzer")]
            public int kBenutzer { get; set; }
            [Column("cLogin")]
            public string cLogin { get; set; }
            [Column("cName")]
            public string cName { get; set; }
            [Column("kFirma")]
            public int? kFirma { get; set; }
        }

        internal sealed class FirmaRow
        {
            [Column("kFirma")]
            public int kFirma { get; set; }
        }

        internal sealed class RechtRow
        {
            [Column("cRecht")]
            public string cRecht { get; set; }
        }
    }
}
