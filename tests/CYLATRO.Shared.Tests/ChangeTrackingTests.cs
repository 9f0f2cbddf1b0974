/*
 * Tests change tracking on a single trackable object and on a collection of them. The collection's
 * change set is measured against the state fixed by AcceptChanges or by loading while tracking is
 * suspended, and an object's IsChanged flag against its last accepted values.
 */
using CYLATRO.Shared.ChangeTracking;

namespace CYLATRO.Shared.Tests;

public class ChangeTrackingTests
{
    private sealed class Draft : ChangeTrackableBase
    {
        private string _text;

        public string Text
        {
            get => _text;
            set => SetField(ref _text, value);
        }
    }

    [Fact]
    public void The_change_set_holds_what_was_added_changed_and_removed_since_the_start_state()
    {
        var kept = new Draft { Text = "a" };
        var changed = new Draft { Text = "b" };
        var removed = new Draft { Text = "c" };
        var drafts = new ChangeTrackingCollection<Draft>();
        drafts.AddUntracked(kept);
        drafts.AddUntracked(changed);
        drafts.AddUntracked(removed);
        // Accepting after the untracked adds fixes the three drafts as the start state, so none of
        // them counts as added.
        drafts.AcceptChanges();

        var added = new Draft();
        drafts.Add(added);
        changed.Text = "b2";
        drafts.Remove(removed);
        var addedAndRemoved = new Draft();
        drafts.Add(addedAndRemoved);
        // An item added and then removed after the start state cancels out and appears in none of
        // the three lists.
        drafts.Remove(addedAndRemoved);

        var changeSet = drafts.GetChangeSet();

        Assert.Equal(new[] { added }, changeSet.AddedItems);
        Assert.Equal(new[] { changed }, changeSet.ModifiedItems);
        Assert.Equal(new[] { removed }, changeSet.DeletedItems);
    }

    [Fact]
    public void Items_loaded_while_tracking_is_suspended_are_no_changes_and_a_deleted_item_added_again_is_none()
    {
        var loaded = new Draft();
        var drafts = new ChangeTrackingCollection<Draft>();
        drafts.SuspendTracking();
        drafts.Add(loaded);
        drafts.StartTracking();

        drafts.Remove(loaded);
        // Because loaded was part of the start state, removing it and adding it back leaves no
        // change to report.
        drafts.Add(loaded);

        Assert.False(drafts.GetChangeSet().HasChanges);
    }

    [Fact]
    public void A_trackable_is_changed_by_a_new_value_only_until_its_changes_are_accepted()
    {
        var draft = new Draft { Text = "x" };
        draft.AcceptChanges();

        // Setting the value the draft already holds does not mark it as changed; only a different
        // value does.
        draft.Text = "x";
        var afterSameValue = draft.IsChanged;
        draft.Text = "y";
        var afterNewValue = draft.IsChanged;
        draft.AcceptChanges();

        Assert.Equal((false, true, false), (afterSameValue, afterNewValue, draft.IsChanged));
    }
}
