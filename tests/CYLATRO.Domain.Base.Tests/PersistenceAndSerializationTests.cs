/*
 * Covers the persistence callbacks and the row serialization of domain objects. Customer records
 * every IPersistNotifications callback in Calls, so a test can check which callbacks a persistence
 * manager invoked. CustomerView adds City and marks itself as a view entity for the view-to-entity
 * mapping, and FlexibleRow has one real property and takes further columns as virtual properties.
 * The static constructor registers the reflection and virtual-property serialization handlers
 * once, before the first test of the class runs.
 */
using CYLATRO.Domain.Base.Persistence;
using CYLATRO.Domain.Base.Serialization;
using cylatroTools.Serialization.Data;

namespace CYLATRO.Domain.Base.Tests;

public class Customer : ChangeTrackingObject, IPersistNotifications
{
    private string _name;
    private int _number;

    public string Name { get => _name; set => Set(ref _name, value); }

    public int Number { get => _number; set => Set(ref _number, value); }

    public readonly List<string> Calls = new();

    /// <summary>
    /// Each entry joins the callback name with the flag from its arguments, for example
    /// saving:True.
    /// </summary>
    public void OnSaving(SavingEventArgs args) => Calls.Add("saving:" + args.IsDirty);
    public void OnSaved(SavedEventArgs args) => Calls.Add("saved:" + args.WasDirty);
    public void OnDeleting() => Calls.Add("deleting");
    public void OnDeleted() => Calls.Add("deleted");
    public void OnLoading() => Calls.Add("loading");
    public void OnLoaded() => Calls.Add("loaded");
}

public class CustomerView : Customer, IViewEntity
{
    public string City { get; set; }
}

public class FlexibleRow : VirtualPropertiesObject
{
    public int Id { get; set; }
}

public class PersistenceAndSerializationTests
{
    static PersistenceAndSerializationTests()
    {
        SerializationHandlerReflection.Register();
        SerializationHandlerVirtualPropertiesObject.Register();
    }

    [Fact]
    public void Persistence_manager_calls_the_items_callbacks()
    {
        var customer = new Customer();
        var manager = PersistenceManagerLocator.Instance.GetFor(typeof(Customer));

        manager.OnSaving(new[] { customer }, SavingEventArgs.Dirty);
        manager.OnSaved(new[] { customer }, SavedEventArgs.Clean);
        // A manager is also returned for a type with no callbacks, here string, and calling
        // OnLoaded on it must not throw.
        PersistenceManagerLocator.Instance.GetFor(typeof(string)).OnLoaded(new[] { "x" });

        // Only the two callbacks invoked appear, with IsDirty taken from SavingEventArgs.Dirty and
        // WasDirty from SavedEventArgs.Clean.
        Assert.Equal(new[] { "saving:True", "saved:False" }, customer.Calls);
    }

    [Fact]
    public void A_row_is_read_into_an_object_and_written_back_without_change_hooks()
    {
        // The handler is bound to this column order, so row slot 0 is Number and slot 1 is Name
        // for both Deserialize and Serialize.
        var handler = DataSerializationHandlerLocator.Instance.GetFor<Customer>(new[] { "Number", "Name" });

        var customer = handler.Deserialize<Customer>(new object[] { 7, "Meier" });
        var row = new object[handler.Count];
        handler.Serialize(customer, row);

        Assert.Equal(("Meier", 7), (customer.Name, customer.Number));
        // Deserialization writes the properties without change hooks, so the fresh object is not
        // dirty.
        Assert.False(((IChangeTrackingObject) customer).IsDirty());
        Assert.Equal(new object[] { 7, "Meier" }, row);
    }

    [Fact]
    public void Columns_without_a_property_become_virtual_properties()
    {
        var handler = DataSerializationHandlerLocator.Instance.GetFor(typeof(FlexibleRow), new[] { "Id", "Extra" });

        var row = handler.Deserialize<FlexibleRow>(new object[] { 3, "zusatz" });

        Assert.Equal(3, row.Id);
        // Extra matches no property of FlexibleRow, so it is stored as a virtual property.
        Assert.Equal("zusatz", ((IVirtualPropertiesObject) row).GetValue("Extra"));
    }

    [Fact]
    public void A_view_entity_maps_to_an_entity_keeping_its_pending_changes_and_writes_back_on_dispose()
    {
        var view = new CustomerView { Name = "Alt", Number = 1, City = "Köln" };
        ((IChangeTrackingObject) view).MarkClean();
        // Name is changed after MarkClean, which makes it the one pending change.
        view.Name = "Neu";

        // Disposing the map writes the entity's values back to the view, so the Number set inside
        // the block shows up on the view afterwards.
        using (var map = new[] { view }.MapFromView<Customer, CustomerView>())
        {
            var entity = Assert.Single(map.Entities);
            Assert.Equal(("Neu", 1), (entity.Name, entity.Number));
            // The entity takes over the view's dirty state, so Name counts as dirty on the entity
            // too.
            Assert.Equal("Name", Assert.Single(((IChangeTrackingObject) entity).GetDirtyProperties()).Name);
            entity.Number = 2;
        }

        Assert.Equal(2, view.Number);
    }
}
