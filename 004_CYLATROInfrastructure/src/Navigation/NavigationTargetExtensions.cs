using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace CYLATRO.Infrastructure.Navigation
{
    public static class NavigationTargetExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Uri GetNavigationUriOf<TNavigationTarget>()
            where TNavigationTarget : INavigationTarget
        {
            return GetNavigationUriOf<TNavigationTarget>(Enumerable.Empty<KeyValuePair<string, object>>());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Uri GetNavigationUriOf<TNavigationTarget>(IEnumerable<KeyValuePair<string, object>> parameter)
            where TNavigationTarget : INavigationTarget
        {
            return new Uri(string.Format("local:///{0}{1}", typeof(TNavigationTarget).Name, parameter.ConvertToQueryString()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Uri GetNavigationUriOf(this INavigationTarget navigationTarget)
        {
            return navigationTarget.GetNavigationUriOf(Enumerable.Empty<KeyValuePair<string, object>>());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Uri GetNavigationUriOf(this INavigationTarget navigationTarget, IEnumerable<KeyValuePair<string, object>> parameter)
        {
            // GetType gives the runtime type, which may differ from the declared type of the
            // variable.
            return new Uri(string.Format("local:///{0}{1}", navigationTarget.GetType().Name, parameter.ConvertToQueryString()));
        }

        /// <summary>
        ///   Converts the given parameter to a (request) query string.
        /// </summary>
        /// <param name="parameter">
        ///   The parameter to be converted.
        /// </param>
        /// <returns>
        ///   The converted parameter formatted as request URI query string.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertToQueryString(this IEnumerable<KeyValuePair<string, object>> parameter)
        {
            StringBuilder queryString = new StringBuilder();

            // An empty sequence yields an empty string, not a lone '?'.
            if (parameter.Count() > 0)
            {
                queryString.Append('?');

                bool isFirstElement = true;
                foreach (KeyValuePair<string, object> keyValuePair in parameter)
                {
                    if (isFirstElement == false)
                    {
                        queryString.Append('&');
                    }
                    else
                    {
                        isFirstElement = false;
                    }

                    // Keys and values are escaped separately, so the pairs (a, 1) and (b, "x y")
                    // give ?a=1&b=x%20y.
                    queryString.Append(Uri.EscapeDataString(keyValuePair.Key));
                    queryString.Append('=');
                    queryString.Append(Uri.EscapeDataString(keyValuePair.Value.ToString()));
                }
            }

            return queryString.ToString();
        }
    }
}
