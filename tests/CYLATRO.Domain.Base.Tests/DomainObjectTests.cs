/*
 * Exercises the behaviour shared by ChangeTrackingObject and VirtualPropertiesObject through a
 * small Article entity. It covers property writes that raise change notifications and mark the
 * object dirty, interception events that can cancel, replace or revert a write, locking, and
 * switching hooks off. It also covers reading and writing properties by name, and column metadata
 * taken from attributes. Each test builds a fresh object, so no state is shared between tests, and
 * several cast the object to one of its interfaces to reach the members under test.
 */
using System.ComponentModel;
using System.Data;
using CYLATRO.Domain.Base;

namespace CYLATRO.Domain.Base.Tests;

/// <summary>
/// Test entity whose setters go through Set, so every write passes the base class's tracking,
/// interception and lock checks.
/// </summary>
public class Article : ChangeTrackingObject
{
    private string _name;
    private int _amount;

    [DatabaseColumn("cName")]
    public string Name { get => _name; set => Set(ref _name, value); }

    /// <summary>
    /// Amount is marked as the identity column; the metadata test expects IsIdentityColumn to be
    /// true and a column type of Int, derived from the int property type.
    /// </summary>
    [DatabaseColumn("kArtikel", DatabaseColumnType.Identity)]
    public int Amount { get => _amount; set => Set(ref _amount, value); }

    public void SetReadOnly(bool readOnly)
    {
        // Maps the flag onto the base class's Lock and Unlock; while locked, writes are expected
        // to throw ReadOnlyException.
        if (readOnly) Lock(); else Unlock();
    }
}

public class DomainObjectTests
{
    [Fact]
    public void Change_tracking_records_the_property_and_is_cleared_by_MarkClean()
    {
        var article = new Article();
        var changed = new List<string>();
        article.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        article.Name = "Schraube";
        // Writing the same value a second time must raise no second PropertyChanged, so the
        // recorded list holds Name only once.
        article.Name = "Schraube";

        Assert.Equal(new[] { "Name" }, changed);
        var tracking = (IChangeTrackingObject) article;
        Assert.True(tracking.IsDirty());
        Assert.Equal("Name", Assert.Single(tracking.GetDirtyProperties()).Name);
        // MarkClean on the tracking interface also clears IsChanged on the System.ComponentModel
        // IChangeTracking view of the same object.
        tracking.MarkClean();
        Assert.False(((IChangeTracking) article).IsChanged);
    }

    [Theory]
    [InlineData("cancel", "alt")]
    [InlineData("replace", "ersetzt")]
    [InlineData("revert", "alt")]
    public void Interception_cancels_replaces_or_reverts_a_write(string mode, string expected)
    {
        // The initial value goes through the normal setter and is then marked clean, so only the
        // later write can make the object dirty.
        var article = new Article { Name = "alt" };
        ((IChangeTrackingObject) article).MarkClean();
        article.InterceptablePropertyChanging += (_, e) =>
        {
            // Cancel keeps the old value, while replace stores e.Value in place of the written
            // value.
            if (mode == "cancel") e.Cancel = true;
            if (mode == "replace") e.Value = "ersetzt";
        };
        // Revert undoes a write that was already applied; the dirty assertion below expects only
        // the replace case to leave the object dirty, so cancel and revert both leave it clean.
        article.InterceptablePropertyChanged += (_, e) => e.Revert = mode == "revert";

        article.Name = "neu";

        Assert.Equal(expected, article.Name);
        Assert.Equal(mode == "replace", ((IChangeTrackingObject) article).IsDirty());
    }

    [Fact]
    public void A_locked_object_refuses_writes_until_unlocked()
    {
        var article = new Article { Name = "a" };
        article.SetReadOnly(true);

        Assert.Throws<ReadOnlyException>(() => article.Name = "b");
        // The refused write leaves the previous value in place.
        Assert.Equal("a", article.Name);

        article.SetReadOnly(false);
        article.Name = "b";
        Assert.Equal("b", article.Name);
    }

    [Fact]
    public void Writes_with_hooks_off_are_not_tracked_and_an_unbalanced_enable_leaves_hooks_on()
    {
        var article = new Article();
        IHookableObject hooks = article;

        // With hooks disabled the write is stored but not recorded as a change, so the object is
        // still clean after hooks are enabled again.
        hooks.DisableHooks();
        article.Name = "still";
        hooks.EnableHooks();
        Assert.False(((IChangeTrackingObject) article).IsDirty());

        // One more EnableHooks than DisableHooks throws, and hooks stay on afterwards, so the next
        // write is tracked again.
        Assert.Throws<InvalidOperationException>(() => hooks.EnableHooks());
        article.Name = "tracked";
        Assert.True(((IChangeTrackingObject) article).IsDirty());
    }

    [Fact]
    public void Properties_are_read_and_written_by_name()
    {
        IReflectableObject article = new Article();

        article.SetValue("Name", "Mutter");

        Assert.Equal("Mutter", article.GetValue("Name"));
        // TrySetValue returns false for a name that has no property, instead of throwing.
        Assert.False(article.TrySetValue("Missing", 1));
        Assert.Contains(article.GetProperties(), p => p.Name == "Amount");
    }

    [Fact]
    public void Column_metadata_comes_from_the_column_attribute_and_the_property_type()
    {
        var name = ((IReflectableObject) new Article()).GetProperty("Name");
        var amount = ((IReflectableObject) new Article()).GetProperty("Amount");

        Assert.True(name.IsDataColumn());
        Assert.True(name.IsStringType());
        Assert.True(amount.IsIdentityColumn());
        Assert.Equal(SqlDbType.Int, amount.ColumnDataType);
    }

    [Fact]
    public void Virtual_properties_hold_values_and_count_as_changes()
    {
        var item = new VirtualPropertiesObject();
        IVirtualPropertiesObject virtualProperties = item;
        // Through dynamic, member names that the class does not declare are read and written as
        // virtual properties of the same object.
        dynamic dynamicItem = item;

        virtualProperties.SetValue("Farbe", "rot");
        dynamicItem.Groesse = 42;

        Assert.Equal("rot", dynamicItem.Farbe);
        Assert.Equal(42, virtualProperties.GetValue("Groesse"));
        Assert.True(((IChangeTrackingObject) item).IsDirty());
        // UpdateValue only changes a virtual property that already exists, so an unknown name
        // throws MissingMemberException, whereas SetValue created Farbe above.
        Assert.Throws<MissingMemberException>(() => virtualProperties.UpdateValue("Unbekannt", 1));
    }
}
