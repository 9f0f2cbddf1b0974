using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>The stored files of notes, calls and drafts (Ticketsystem.tDatei).</summary>
    public static class FileService
    {
        internal const string InsertSql = @"INSERT INTO Ticketsystem.tDatei (cDateiname, cHash, nGroesse, bInhalt, kBenutzer, dErstellt)
VALUES (@cDateiname, @cHash, @nGroesse, @bInhalt, @kBenutzer, @dErstellt);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        internal const string SelectContentsSql = @"SELECT kDatei, bInhalt FROM Ticketsystem.tDatei
WHERE kDatei IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kDateien, ','))";

        internal const string SelectFilesSql = @"SELECT kDatei, cDateiname, cHash, bInhalt FROM Ticketsystem.tDatei
WHERE kDatei IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@kDateien, ','))";

        /// <summary>Hash of a file's content (SHA-256, lower-case hex), by which files are told apart.</summary>
        public static string GetHash(byte[] content) => Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(content ?? Array.Empty<byte>())).ToLowerInvariant();

        /// <summary>The bytes of the stored files by key; keys without a file are left out.</summary>
        public static IDictionary<DateiKey, byte[]> GetFileContents(List<DateiKey> fileKeys)
        {
            var keys = fileKeys.Where(k => k is not null && !k.IsNew()).Select(k => k.Identifier).Distinct().ToList();
            return keys.Count == 0
                ? new Dictionary<DateiKey, byte[]>()
                : TicketsystemDatabase.Query(SelectContentsSql, r => (Key: new DateiKey(r.GetInt("kDatei")), Contents: (byte[])r["bInhalt"]),
                    ("@kDateien", TicketsystemDatabase.IdList(keys))).ToDictionary(x => x.Key, x => x.Contents);
        }

        /// <summary>Name (with extension), bytes and extension of the stored files, to write them to disk.</summary>
        internal static IList<(byte[] FileBytes, string FileName, string FileType)> LoadFiles(IEnumerable<DateiKey> fileKeys)
        {
            var keys = fileKeys.Where(k => k is not null && !k.IsNew()).Select(k => k.Identifier).Distinct().ToList();
            return keys.Count == 0
                ? new List<(byte[], string, string)>()
                : TicketsystemDatabase.Query(SelectFilesSql, r => ((byte[])r["bInhalt"], System.IO.Path.GetFileNameWithoutExtension(r.GetString("cDateiname")),
                    System.IO.Path.GetExtension(r.GetString("cDateiname"))), ("@kDateien", TicketsystemDatabase.IdList(keys)));
        }

        /// <summary>Stores the file's bytes (read from its path when not yet held) and returns its key.</summary>
        internal static int Insert(IDbConnection connection, IDbTransaction transaction, AttachmentFile file, BenutzerKey benutzer)
        {
            var contents = file.Contents ?? System.IO.File.ReadAllBytes(file.Path);
            return Convert.ToInt32(TicketsystemDatabase.Scalar(connection, transaction, InsertSql,
                ("@cDateiname", file.GetFileName()), ("@cHash", file.Hash), ("@nGroesse", contents.Length), ("@bInhalt", contents),
                ("@kBenutzer", benutzer?.Identifier), ("@dErstellt", DateTime.Now)));
        }
    }
}
