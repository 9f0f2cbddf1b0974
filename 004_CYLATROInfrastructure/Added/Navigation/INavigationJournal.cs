/*
 * Contract for one navigator's history: entries are recorded as navigations happen, and the
 * current entry moves with GoBack and GoForward as CanGoBack and CanGoForward allow. CreateCopy
 * yields a journal bound to another navigator.
 */
using System.Collections.ObjectModel;

namespace CYLATRO.Infrastructure.Navigation
{
    /// <summary>
    /// Back/forward history of the navigations of one navigator.
    /// </summary>
    public interface INavigationJournal
    {
        ReadOnlyCollection<INavigationJournalEntry> BackNavigationHistory { get; }

        INavigator JournalNavigator { get; }

        INavigationJournalEntry CurrentEntry { get; }

        bool CanGoBack { get; }

        bool CanGoForward { get; }

        bool ContainsNavigationTarget(Uri navigationTarget);

        void GoBack();

        void GoForward();

        void RecordNavigation(INavigationJournalEntry entry);

        void Clear();

        INavigationJournal CreateCopy(INavigator navigator);
    }
}
