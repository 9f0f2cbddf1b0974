/*
 * Holds a navigation URI and its parameters as one journal entry, with both values set once by the
 * constructor and exposed through properties that have private setters.
 */
using System;
using System.Runtime.CompilerServices;

namespace CYLATRO.Infrastructure.Navigation
{
    public class NavigationJournalEntry : INavigationJournalEntry
    {
        private Uri uri;
        private NavigationParameters parameters;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigationJournalEntry(Uri uri, NavigationParameters parameters)
        {
            this.Uri = uri;
            this.Parameters = parameters;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // With a null Uri the inherited ToString is used, which returns the type name.
            if (this.Uri != null)
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "[NavigationJournalEntry (Uri={0})]", this.Uri);
            }
            return base.ToString();
        }

        public Uri Uri
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return uri; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { this.uri = value; }
        }

        public NavigationParameters Parameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return parameters; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { this.parameters = value; }
        }
    }
}
