/*
 * Tests the list decorators that wrap an ordinary list: change tracking of added, deleted and
 * modified items, a constraint list that rejects clashing items, and an invariant list that checks
 * a predicate over the whole list. It also covers a filtered sub-list and a list that raises
 * Validation after each change. Position is the item type: it tracks its own property changes and
 * counts two items as clashing when they share a Number, which is what ConstraintList compares.
 * Decorators can be stacked, as the lookup of the change-tracking decorator through a
 * BindingListDecorator shows.
 */
using System.Collections.Specialized;
using System.Data;
using CYLATRO.Domain.Base.Collections;

namespace CYLATRO.Domain.Base.Tests;

public class Position : ChangeTrackingObject, IConstraintsComparer<Position>
{
    private int _number;

    public int Number { get => _number; set => Set(ref _number, value); }

    /// <summary>
    /// Two positions clash when their numbers are equal; ConstraintList applies this both when an
    /// item is added and when an item's Number changes.
    /// </summary>
    public bool ViolatesConstraint(Position item) => item.Number == Number;
}

public class ListDecoratorTests
{
    [Fact]
    public void Change_tracking_list_reports_added_deleted_and_modified_items()
    {
        var kept = new Position { Number = 1 };
        var removed = new Position { Number = 2 };
        // Items already in the wrapped list when the decorator is built count as existing, so only
        // later Adds show up as added.
        var list = new ChangeTrackingListDecorator<Position>(new List<Position> { kept, removed });
        var actions = new List<NotifyCollectionChangedAction>();
        list.CollectionChanged += (_, e) => actions.Add(e.Action);

        var added = new Position { Number = 3 };
        list.Add(added);
        list.Remove(removed);
        // Changing a property of an item still in the list makes it modified but raises no
        // CollectionChanged, so actions holds only Add and Remove.
        kept.Number = 10;

        Assert.Equal(new[] { added }, list.GetAddedItems());
        Assert.Equal(new[] { removed }, list.GetDeletedItems());
        Assert.Equal(new[] { kept }, list.GetModifiedItems());
        Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove }, actions);
        // FindChangeTrackingDecorator finds the change-tracking decorator even when another
        // decorator is wrapped around it.
        Assert.Same(list, ChangeTrackingListDecorator.FindChangeTrackingDecorator<Position>(new BindingListDecorator<IList<Position>, Position>(list)));
    }

    [Fact]
    public void Replacing_an_item_deletes_the_old_one_and_adds_the_new_one()
    {
        var old = new Position { Number = 1 };
        var list = new ChangeTrackingListDecorator<Position>(new List<Position> { old });
        var replacement = new Position { Number = 2 };

        list[0] = replacement;
        // Once replaced, the old item counts as deleted, and changing it afterwards does not turn
        // it into a modified item.
        old.Number = 5;

        Assert.Equal(new[] { replacement }, list.GetAddedItems());
        Assert.Equal(new[] { old }, list.GetDeletedItems());
        Assert.Empty(list.GetModifiedItems());
    }

    [Fact]
    public void Clearing_drops_unsaved_items_and_deletes_the_others()
    {
        var existing = new Position { Number = 1 };
        var list = new ChangeTrackingListDecorator<Position>(new List<Position> { existing });
        list.Add(new Position { Number = 2 });

        // Clear forgets the item added after construction and reports only the item that was there
        // from the start as deleted.
        list.Clear();

        Assert.Empty(list.GetAddedItems());
        Assert.Equal(new[] { existing }, list.GetDeletedItems());
    }

    [Fact]
    public void Constraint_list_refuses_clashing_items_and_reverts_clashing_edits()
    {
        var list = new ConstraintList<Position>(new List<Position>());
        var first = new Position { Number = 1 };
        list.Add(first);
        list.Add(new Position { Number = 2 });

        Assert.Throws<ConstraintException>(() => list.Add(new Position { Number = 1 }));
        // Setting Number to 2 would clash with the second item, so the list reverts the edit and
        // the item keeps 1.
        first.Number = 2;
        Assert.Equal(1, first.Number);
        // Create builds an item through the factory, and the test expects Number 3, which clashes
        // with neither 1 nor 2.
        Assert.Equal(3, list.Create(i => new Position { Number = i }).Number);
    }

    [Fact]
    public void Constraint_list_no_longer_checks_an_item_it_replaced()
    {
        var replaced = new Position { Number = 1 };
        var list = new ConstraintList<Position>(new List<Position> { replaced, new Position { Number = 2 } });

        list[0] = new Position { Number = 3 };
        // The replaced item is no longer watched, so moving it onto the number 2 held by the
        // remaining item is not reverted.
        replaced.Number = 2;

        Assert.Equal(2, replaced.Number);
    }

    [Theory]
    [InlineData(1, 2, true)]
    [InlineData(0, 5, false)]
    public void Invariant_list_checks_the_item_at_its_insert_position(int index, int value, bool accepted)
    {
        // The invariant is that the list stays sorted: inserting 2 at index 1 gives 1, 2, 3 and is
        // kept, while inserting 5 at index 0 gives 5, 1, 3, which is refused with an exception and
        // leaves the count at 2.
        var list = new InvariantListDecorator<List<int>, int>(new List<int> { 1, 3 }, l => l.SequenceEqual(l.OrderBy(x => x)));

        var insert = () => list.Insert(index, value);

        if (accepted)
            insert();
        else
            Assert.ThrowsAny<Exception>(insert);
        Assert.Equal(accepted ? 3 : 2, list.Count);
    }

    [Fact]
    public void Sub_list_shows_only_the_filtered_items()
    {
        // Only even values are visible: of 1, 2, 3, 4 the view holds 2 and 4, so index 1 is 4 and
        // IndexOf(4) is 1 in view indices.
        var list = new SubListListDecorator<List<int>, int>(new List<int> { 1, 2, 3, 4 }, x => x % 2 == 0);

        Assert.Equal(2, list.Count);
        Assert.Equal(4, list[1]);
        Assert.Equal(1, list.IndexOf(4));
        // RemoveAt on the view removes the underlying 2 from the decorated list.
        list.RemoveAt(0);
        Assert.Equal(new[] { 1, 3, 4 }, list.DecoratedList);
    }

    [Fact]
    public void Validation_list_raises_validation_after_each_change()
    {
        var list = new ValidationListDecoratorBase<List<int>, int>(new List<int>());
        var seen = new List<int>();
        // The handler records the count it sees, which shows that Validation fires after the item
        // has already been added.
        list.Validation += (_, _) => seen.Add(list.Count);

        list.Add(1);
        list.Add(2);

        Assert.Equal(new[] { 1, 2 }, seen);
    }
}
