/*
 * Joins, trims, splits and normalizes path strings using a chosen separator. The isLinuxPlatform
 * flag selects '/' (AltDirectorySeparatorChar) or the host's primary separator. On hosts where
 * both separator properties are '/', backslashes are never treated as separators.
 */
using System.Globalization;
using System.IO;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Framework.Database;

public static class PathBuilder
{
    public static string Combine(string basePath, string path, bool isLinuxPlatform)
    {
        basePath.ArgumentNotNull(nameof(basePath));
        path.ArgumentNotNull(nameof(path));

        var basePathCopy = basePath;
        var dirSeparator = isLinuxPlatform ? Path.AltDirectorySeparatorChar : Path.DirectorySeparatorChar;

        // The file name is removed only when the base has an extension and the file exists on the
        // local disk. For example, an existing "/srv/app/config.json" becomes "/srv/app/".
        if (!string.IsNullOrEmpty(Path.GetExtension(basePathCopy)) && File.Exists(basePathCopy))
        {
            // file name is contained in base path, cut it out!
            var lastSepIdx = basePathCopy.LastIndexOf(dirSeparator);
            if (lastSepIdx >= 0)
            {
                basePathCopy = basePathCopy.Substring(0, lastSepIdx + 1);
            }
        }

        // A separator is inserted only when neither side supplies one. On Linux, an empty base and
        // a relative path also get one, so ("", "tmp") gives "/tmp". When both sides supply a
        // separator, neither is removed, so "a/" and "/b" give "a//b".
        if ((isLinuxPlatform && basePathCopy.Length == 0 && path.Length != 0 && path[0] != dirSeparator) ||
            (basePathCopy.Length != 0 && basePathCopy[^1] != dirSeparator && path.Length != 0 && path[0] != dirSeparator))
        {
            basePathCopy = string.Format(CultureInfo.InvariantCulture, "{0}{1}", basePathCopy, dirSeparator);
        }

        return string.Format(CultureInfo.InvariantCulture, "{0}{1}", basePathCopy, path);
    }

    public static string TrimEnd(string path)
    {
        path.ArgumentNotNull(nameof(path));

        if (path == string.Empty)
        {
            return path;
        }

        // Whitespace is trimmed first, then trailing separators of either kind are removed, so "
        // /a/b// " gives "/a/b" and a path of only separators gives "".
        var pathCopy = path.Trim();
        while (pathCopy.Length > 0 &&
            (pathCopy[pathCopy.Length - 1] == Path.AltDirectorySeparatorChar ||
            pathCopy[pathCopy.Length - 1] == Path.DirectorySeparatorChar))
        {
            pathCopy = pathCopy.Remove(pathCopy.Length - 1);
        }

        return pathCopy;
    }

    public static string TrimStart(string path)
    {
        path.ArgumentNotNull(nameof(path));

        if (path == string.Empty)
        {
            return path;
        }

        // Leading separators of either kind are removed after trimming, so "//a/b" gives "a/b".
        var pathCopy = path.Trim();
        while (pathCopy.Length > 0 &&
            (pathCopy[0] == Path.AltDirectorySeparatorChar ||
            pathCopy[0] == Path.DirectorySeparatorChar))
        {
            pathCopy = pathCopy.Remove(0, 1);
        }

        return pathCopy;
    }

    public static string[] Split(string path, bool isLinuxPlatform)
    {
        path.ArgumentNotNull(nameof(path));

        if (path == string.Empty)
        {
            return new string[0];
        }

        var dirSeparator = isLinuxPlatform ? Path.AltDirectorySeparatorChar : Path.DirectorySeparatorChar;
        // A leading or doubled separator produces empty entries: "/a/b" with '/' gives "", "a",
        // "b".
        var pathCopy = path.Trim().Split(dirSeparator);
        return pathCopy;
    }

    public static string NormalizePath(string path, bool isLinuxPlatform)
    {
        path.ArgumentNotNull(nameof(path));

        if (path == string.Empty)
        {
            return path;
        }

        var dirSeparator = isLinuxPlatform ? Path.AltDirectorySeparatorChar : Path.DirectorySeparatorChar;
        var dirSeparatorOther = isLinuxPlatform ? Path.DirectorySeparatorChar : Path.AltDirectorySeparatorChar;
        var dblDirSep = string.Format(CultureInfo.InvariantCulture, "{0}{1}", dirSeparator, dirSeparator);
        // The other separator is mapped first, then doubles are collapsed repeatedly. For example,
        // "a\\b//c" on Windows with isLinuxPlatform true gives "a/b/c".
        var pathCopy = path.Trim().Replace(dirSeparatorOther, dirSeparator);

        // convert multiple slashes to single one
        while (pathCopy.Contains(dblDirSep))
        {
            pathCopy = pathCopy.Replace(dblDirSep, dirSeparator.ToString());
        }

        return pathCopy;
    }
}
