/*
 * One recorded navigation: its target URI and the parameters it used.
 */
namespace CYLATRO.Infrastructure.Navigation
{
    public interface INavigationJournalEntry
    {
        Uri Uri { get; }

        NavigationParameters Parameters { get; }
    }
}
