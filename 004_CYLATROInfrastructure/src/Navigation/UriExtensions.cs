/*
 * Normalizes URIs that may be relative so their query and path can be read, and hands a URI to
 * explorer.exe. Prepare makes any input absolute, and GetQuery and GetAbsolutePath read parts of
 * that result.
 */
namespace CYLATRO.Infrastructure.Navigation
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public static class UriExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Uri Prepare(Uri uri)
        {
            if (uri.IsAbsoluteUri)
            {
                return uri;
            }

            if (uri.OriginalString.StartsWith("www.", StringComparison.Ordinal))
            {
                return new Uri("http://" + uri, UriKind.Absolute);
            }

            // A relative path ("OrderView", "/OrderView") is taken as a local target path.
            return new Uri(new Uri("local:///"), uri);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetQuery(this Uri uri)
        {
            return Prepare(uri).Query;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAbsolutePath(this Uri uri)
        {
            return Prepare(uri).AbsolutePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenUriWithDefaultBrowser(this Uri uri)
        {
            // The URI text becomes the command-line argument of explorer.exe, and the Process
            // returned by Start is discarded.
            var psi = new ProcessStartInfo("explorer.exe", uri.ToString());
            Process.Start(psi);
        }
    }
}
