/*
 * Exercises navigation target lookup and the navigation journal, with OrderView and CustomerView
 * registered in a provider built on a fresh ServicePool. The lookup tests check which URI forms
 * resolve to a target, the name list, the error for an unknown name, and how a target's URI is
 * built with query parameters. The journal tests drive a Navigator through GoBack and GoForward.
 * They also check that a failed navigation leaves the journal unchanged.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Navigation;

namespace CYLATRO.Infrastructure.Tests;

[Collection(ContainerCollection.Name)]
public class NavigationTests
{
    private static NavigationTargetProvider CreateProvider()
    {
        var provider = new NavigationTargetProvider(new ServicePool());
        provider.Register(typeof(OrderView));
        provider.Register(typeof(CustomerView));
        return provider;
    }

    [Theory]
    [InlineData("local:///OrderView?id=4")]
    [InlineData("OrderView")]
    [InlineData("/OrderView")]
    public void A_target_is_found_by_its_uri(string uri)
    {
        // An absolute local URI with a query, a bare name and a name with a leading slash all
        // resolve to the same target.
        var target = CreateProvider().GetNavigationTargetByUri(new Uri(uri, UriKind.RelativeOrAbsolute));

        Assert.IsType<OrderView>(target);
    }

    [Fact]
    public void An_unknown_target_is_reported()
    {
        var provider = CreateProvider();

        Assert.Equal(new[] { "CustomerView", "OrderView" }, provider.GetNavigationTargetNames().OrderBy(x => x));
        Assert.Throws<NavigationTargetNotFoundException>(() => provider.GetNavigationTargetByName("Missing"));
        // Parameter names are escaped in the query, so the space becomes %20.
        Assert.Equal("local:///OrderView?a%20b=1", NavigationTargetExtensions.GetNavigationUriOf<OrderView>(new Dictionary<string, object> { ["a b"] = 1 }).OriginalString);
    }

    [Fact]
    public void The_journal_walks_back_and_forward_through_the_navigator()
    {
        var navigator = new Navigator(new NavigationTargetService(CreateProvider()));
        var journal = new NavigationJournal(navigator);
        var order = new NavigationJournalEntry(new Uri("local:///OrderView"), null);
        var customer = new NavigationJournalEntry(new Uri("local:///CustomerView"), null);
        journal.RecordNavigation(order);
        // After the two recordings customer is current and order is on the back stack.
        journal.RecordNavigation(customer);

        journal.GoBack();
        Assert.Same(order, journal.CurrentEntry);
        Assert.IsType<OrderView>(navigator.CurrentTarget);
        Assert.True(journal.CanGoForward);

        journal.GoForward();
        Assert.Same(customer, journal.CurrentEntry);
        Assert.True(journal.ContainsNavigationTarget(order.Uri));
        // The copy's back history holds the single entry order, since customer is current again.
        Assert.Single(journal.CreateCopy(navigator).BackNavigationHistory);
    }

    [Fact]
    public void A_failed_navigation_leaves_the_journal_as_it_was()
    {
        var journal = new NavigationJournal(new Navigator(new NavigationTargetService(CreateProvider())));
        var missing = new NavigationJournalEntry(new Uri("local:///Missing"), null);
        var order = new NavigationJournalEntry(new Uri("local:///OrderView"), null);
        // Missing names no registered target, so going back to it fails.
        journal.RecordNavigation(missing);
        journal.RecordNavigation(order);

        journal.GoBack();

        // The failed GoBack leaves order current and pushes nothing onto the forward stack.
        Assert.Same(order, journal.CurrentEntry);
        Assert.False(journal.CanGoForward);
    }
}
