/*
 * Fluent helpers that set context info or an isolation level on a connection and return the same
 * connection for chaining. String context info becomes the SHA-1 hash of its UTF-8 bytes, so it
 * always fits a fixed 20-byte value. StoredProcedures wraps the session in a holder object.
 */
using System.Security.Cryptography;
using System.Text;

namespace CYLATRO.Database;

public static class DbSessionExtensions
{
    public static void SetContextInfo(this IDatabaseConnection session, string contextInfo)
    {
        if (session == null)
        {
            throw new System.ArgumentNullException(nameof(session));
        }
        // The string is hashed first, so the session always receives either null or 20 bytes.
        session.SetContextInfo(ConvertContextInfo(contextInfo));
    }

    public static IDatabaseConnection WithContextInfo(this IDatabaseConnection session, byte[] contextInfo = null)
    {
        if (session == null)
        {
            throw new System.ArgumentNullException(nameof(session));
        }
        session.SetContextInfo(contextInfo);
        return session;
    }

    public static IDatabaseConnection WithContextInfo(this IDatabaseConnection session, string contextInfo)
    {
        if (session == null)
        {
            throw new System.ArgumentNullException(nameof(session));
        }
        // A string argument resolves to the extension above, so this also hashes.
        session.SetContextInfo(contextInfo);
        return session;
    }

    public static IDatabaseConnection WithIsolationLevel(this IDatabaseConnection session, System.Data.IsolationLevel isolationLevel)
    {
        if (session == null)
        {
            throw new System.ArgumentNullException(nameof(session));
        }
        session.SetIsolationLevel(isolationLevel);
        return session;
    }

    public static byte[] ConvertContextInfo(string contextInfo)
    {
        // Null or empty text yields null, which the session treats as cleared context info.
        if (string.IsNullOrEmpty(contextInfo))
        {
            return null;
        }
        using var cryptoProvider = new SHA1Managed();
        var encoding = System.Text.Encoding.UTF8;
        var stringBytes = encoding.GetBytes(contextInfo);
        // The digest is always 20 bytes whatever the input length: "abc" gives 3 UTF-8 bytes,
        // hashed into 20.
        return cryptoProvider.ComputeHash(stringBytes);
    }

    public static IDbSessionStoredProcedures StoredProcedures(this IDatabaseConnection session)
    {
        if (session == null)
        {
            throw new System.ArgumentNullException(nameof(session));
        }
        return new DbSessionStoredProcedures(session);
    }
}

internal sealed class DbSessionStoredProcedures : IDbSessionStoredProcedures
{
    /// <summary>
    /// Only holds the session it was created with.
    /// </summary>
    public IDatabaseConnection Session { get; }

    public DbSessionStoredProcedures(IDatabaseConnection session)
    {
        Session = session;
    }
}
