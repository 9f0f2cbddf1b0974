/*
 * Exercises the custom-field editor end to end through EigeneFelderContainerController:
 * Controller() wires a real model to faked services, where the definitions service answers per
 * shop and the selector supplies two countries. Values are assigned for a shop. The view model's
 * groups, order, per-field errors, value lists and Validate are then checked, and edited values
 * are read back with GetEigeneFelder. A second test follows which shops cause a definitions
 * request over repeated assignments, and a theory checks that a required field reads only the
 * value slot of its own type.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Attribute;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;
using CYLATRO.Wawi.CoreConnector.Contracts.Shared;
using CYLATRO.Wawi.Editors.Core.Contracts.EigeneFelder;
using CYLATRO.Wawi.Editors.EigeneFelder.Presentation;
using CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

namespace CYLATRO.Wawi.Editors.Tests;

public class CustomFieldTests
{
    /// <summary>
    /// Minimal IEigenesFeld: a key plus one nullable slot per value kind, so the tests can see
    /// which slot the controller fills and which it leaves null.
    /// </summary>
    public class Feld : IEigenesFeld
    {
        public EigenesFeldKey EigenesFeldKey { get; init; }

        public string StringValue { get; set; }

        public int? IntegerValue { get; set; }

        public decimal? DecimalValue { get; set; }

        public DateTime? DateTimeValue { get; set; }
    }

    /// <summary>
    /// Builds one field definition; the name is derived from the key (key 3 gives "Feld 3") and
    /// every definition offers the same two available values.
    /// </summary>
    private static EigenesFeldMetadata Definition(int key, string gruppe, int sortierung, FeldTyp typ, bool required) => new()
    {
        FeldKey = new EigenesFeldKey(key), FeldName = $"Feld {key}", Gruppe = gruppe, Sortierung = sortierung,
        FeldTyp = typ, IsRequired = required, AvailableValues = ["a", "b"]
    };

    /// <summary>
    /// Records the ShopKey of every definitions request in call order; xUnit creates a new class
    /// instance per test, so the list starts empty in each test.
    /// </summary>
    private readonly List<ShopKey> _requestedShops = new();

    /// <summary>
    /// Builds a controller over a real EigeneFelderContainerModel whose services are Fakes with the
    /// handlers below.
    /// </summary>
    private EigeneFelderContainerController<Feld> Controller()
    {
        // The handler ignores the method name and takes args[1] as the ShopKey. Shop 2 gets four
        // definitions in two groups; any other shop gets a single definition in group "Shop 1".
        var (service, _) = Fake<IEigeneFelderService>.Create((_, args) =>
        {
            _requestedShops.Add((ShopKey)args[1]);
            // In "Allgemein" key 2 has Sortierung 1 and key 1 has 2, which is why the expected
            // field order starts 2, 1.
            return ((ShopKey)args[1]).kShop == 2
                ? new List<EigenesFeldMetadata>
                {
                    Definition(1, "Allgemein", 2, FeldTyp.TextKurz, true), Definition(2, "Allgemein", 1, FeldTyp.Integer, true),
                    Definition(3, "Extra", 1, FeldTyp.Boolean, false), Definition(4, "Extra", 2, FeldTyp.Country, false)
                }
                : new List<EigenesFeldMetadata> { Definition(1, "Shop 1", 1, FeldTyp.TextLang, false) };
        });
        // Every selector call returns the same two countries; the country field's value list is
        // expected to show their names in this order.
        var (selector, _) = Fake<ICommonSelectorDataGateway>.Create((_, _) => new[] { AddressTests.Deutschland, AddressTests.Oesterreich });
        var model = new EigeneFelderContainerModel<Feld>(service, selector);
        // The HTML editor connector is a Fake without handler, so each of its calls returns a
        // default value.
        return new EigeneFelderContainerController<Feld>(model, Fake<IHtmlEditorCoreConnector>.Create().Object);
    }

    [Fact]
    public void Custom_fields_are_grouped_in_order_each_validated_and_handed_back_as_copies_in_the_slot_of_their_type()
    {
        var controller = Controller();
        // One value per case: key 1 is required text holding an empty string, key 2 a required
        // integer with no value, key 3 a boolean stored as IntegerValue 1, key 4 a country
        // carrying both a name and a stray integer, and key 5 has no definition at all.
        var werte = new List<Feld>
        {
            new() { EigenesFeldKey = new EigenesFeldKey(1), StringValue = "" },
            new() { EigenesFeldKey = new EigenesFeldKey(2) },
            new() { EigenesFeldKey = new EigenesFeldKey(3), IntegerValue = 1 },
            new() { EigenesFeldKey = new EigenesFeldKey(4), StringValue = "Österreich", IntegerValue = 9 },
            new() { EigenesFeldKey = new EigenesFeldKey(5), StringValue = "ohne Definition" }
        };

        // Shop 2 selects the four-definition set.
        controller.AssignEigeneFelder(werte, (FeldBezugsTyp)1, new ShopKey(2));

        var gruppen = controller.ViewModel.FelderGruppen;
        // Key 5 has no definition and appears in no group; groups and the fields in them follow
        // their Sortierung.
        Assert.Equal(["Allgemein", "Extra"], gruppen.Select(x => x.GruppeName));
        Assert.Equal([2, 1, 3, 4], gruppen.SelectMany(x => x.EigeneFelder).Select(x => x.FeldKey.Identifier));
        var felder = gruppen.SelectMany(x => x.EigeneFelder).ToDictionary(x => x.FeldKey.Identifier);
        // Both required fields without value show their error, not only the first.
        Assert.True(felder[1].HasError && felder[2].HasError);
        // The controller's Validate fails while any required field is empty.
        Assert.False(controller.Validate());
        // IntegerValue 1 in a boolean field reads as true.
        Assert.True(felder[3].FeldValueBoolean);
        Assert.Equal(["Deutschland", "Österreich"], felder[4].Wertliste);

        // The edits are made on the field view models taken from the groups; GetEigeneFelder below
        // reflects them.
        felder[1].FeldValueString = "Text";
        felder[2].FeldValueInteger = 5;
        felder[3].FeldValueBoolean = false;
        var result = controller.GetEigeneFelder().ToDictionary(x => x.EigenesFeldKey.Identifier);

        // With both required fields filled, Validate now passes.
        Assert.True(controller.Validate());
        // Each result carries only the slot of its field's type: the integer field has no string,
        // false in the boolean field is stored as IntegerValue 0, and the country keeps its name
        // while the stray 9 is dropped.
        Assert.Equal(5, result[2].IntegerValue);
        Assert.Null(result[2].StringValue);
        Assert.Equal(0, result[3].IntegerValue);
        Assert.Equal("Österreich", result[4].StringValue);
        Assert.Null(result[4].IntegerValue);
        // The input objects keep their original values, so GetEigeneFelder hands back new objects
        // rather than the ones assigned.
        Assert.Equal("", werte[0].StringValue);
        Assert.Null(werte[1].IntegerValue);
    }

    [Fact]
    public void The_field_definitions_are_loaded_for_each_shop_they_are_asked_for()
    {
        var controller = Controller();
        // A single value for key 1 is enough to see which definition set is active.
        var werte = new List<Feld> { new() { EigenesFeldKey = new EigenesFeldKey(1) } };

        controller.AssignEigeneFelder(werte, (FeldBezugsTyp)1, new ShopKey(2));
        controller.AssignEigeneFelder(werte, (FeldBezugsTyp)1, new ShopKey(1));
        Assert.Equal("Shop 1", controller.ViewModel.FelderGruppen.Single().GruppeName);
        controller.AssignEigeneFelder(werte, (FeldBezugsTyp)1, new ShopKey(2));

        // Three assignments but only two requests: going back to shop 2 reuses the definitions
        // loaded the first time instead of asking the service again.
        Assert.Equal([2, 1], _requestedShops.Select(x => x.kShop));
        // With only key 1 holding a value, the view shows just the "Allgemein" group; the shop 2
        // definitions without a value produce no "Extra" group.
        Assert.Equal("Allgemein", controller.ViewModel.FelderGruppen.Single().GruppeName);
    }

    /// <summary>
    /// Rows vary the type and which slot is set. Zero counts as filled for Integer, text alone does
    /// not fill a Price, an unset Boolean is not filled, and an empty string does not fill a
    /// Country.
    /// </summary>
    [Theory]
    [InlineData(FeldTyp.Integer, null, null, null, null, false)]
    [InlineData(FeldTyp.Integer, null, 0, null, null, true)]
    [InlineData(FeldTyp.Decimal, null, null, 1.5, null, true)]
    [InlineData(FeldTyp.Price, "12", null, null, null, false)]
    [InlineData(FeldTyp.DateTime, null, null, null, "2024-01-31", true)]
    [InlineData(FeldTyp.Boolean, null, null, null, null, false)]
    [InlineData(FeldTyp.ValueList, "a", null, null, null, true)]
    [InlineData(FeldTyp.Country, "", null, null, null, false)]
    public void A_required_field_counts_as_filled_by_the_value_slot_of_its_type(
        FeldTyp typ, string text, int? integer, double? number, string date, bool filled)
    {
        // The number arrives as double and the date as a string because attribute arguments cannot
        // be decimal or DateTime constants; both are converted here. The sixth argument, true,
        // makes the field required.
        var feld = new EigenesFeldViewModel(new EigenesFeldKey(1), "Feld", "Gruppe", typ, [], true, new NavigateToUrlCommand())
        {
            FeldValueString = text, FeldValueInteger = integer, FeldValueDecimal = (decimal?)number,
            FeldValueDateTime = date == null ? null : DateTime.Parse(date)
        };

        Assert.Equal(filled, feld.Validate());
    }
}
