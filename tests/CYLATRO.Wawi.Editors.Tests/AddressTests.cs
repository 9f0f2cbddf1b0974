/*
 * Tests the address editor parts against fake data gateways: the location service that merges
 * states, picks a default country and finds cities by postal code, the mapping between an address
 * DTO and the editor's view model, address validation, and the editor controller with its VAT id
 * check. LocationService and Editor build the fakes the tests share, so their canned answers
 * decide every expected value below.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;
using CYLATRO.Wawi.Editors.Adressen;
using CYLATRO.Wawi.Editors.Adressen.UstId;
using CYLATRO.Wawi.Editors.Adressen.Model;
using CYLATRO.Wawi.Editors.Adressen.ViewModel;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Contracts.Repository;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.Repository;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Editors.Tests;

public class AddressTests
{
    internal static readonly LandDto Deutschland = new() { Iso = "DE", Name = "Deutschland" };
    internal static readonly LandDto Oesterreich = new() { Iso = "AT", Name = "Österreich" };

    /// <summary>
    /// The selector returns both countries for GetAllLaender and the stored states for any other
    /// call; the address gateway returns Innsbruck only for postal code 6020 with the country name
    /// Österreich, and two other towns otherwise; the current user's primary company is 7, and the
    /// company gateway knows 7 (AT) and 8 (DE) and nothing else.
    /// </summary>
    internal static AddressLocationService LocationService(out Fake<IAdresseDataGateway> adressen)
    {
        var (selector, _) = Fake<ICommonSelectorDataGateway>.Create((name, _) => name switch
        {
            "GetAllLaender" => new[] { Deutschland, Oesterreich },
            // Bayern is stored as well as built in; Tirol only stored.
            _ => new[]
            {
                new BundeslandDto { LandIso = "DE", Kuerzel = "BY", Name = "Bayern" },
                new BundeslandDto { LandIso = "AT", Kuerzel = "T", Name = "Tirol" }
            }
        });
        (var adresseGateway, adressen) = Fake<IAdresseDataGateway>.Create((_, args) =>
            (string)args[0] == "6020" && (string)args[1] == "Österreich" ? new[] { "Innsbruck" } : new[] { "A-Dorf", "B-Dorf" });
        // A property read reaches the fake as a call to its getter, named with the get_ prefix.
        var (user, _) = Fake<IUserAccount>.Create((name, _) => name == "get_PrimaryBenutzerFirmaKey" ? new FirmaKey(7) : null);
        var (account, _) = Fake<IUserAccountService>.Create((_, _) => user);
        // Company 8 (German) is the one the editor's customers belong to.
        var (firmen, _) = Fake<IFirmaDataGateway>.Create((_, args) => ((FirmaKey)args[0]).kFirma switch
        {
            7 => new FirmaDto { Key = new FirmaKey(7), LandIso = "AT" },
            8 => new FirmaDto { Key = new FirmaKey(8), LandIso = "DE" },
            _ => null
        });
        return new AddressLocationService(selector, adresseGateway, account, firmen);
    }

    [Fact]
    public void Location_lookups_merge_the_states_take_the_country_from_the_users_company_and_find_cities_by_country_name()
    {
        var service = LocationService(out var adressen);

        // The built-in German states merged with the stored ones make 16, so Bayern, present in
        // both, is counted once.
        Assert.Equal(16, service.GetStatesForCountry(Deutschland).Count());
        Assert.Equal(["Tirol"], service.GetStatesForCountry(Oesterreich).Select(x => x.Name));
        // The default country follows the user's primary company 7, whose ISO code AT matches
        // Österreich.
        Assert.Equal(Oesterreich, service.GetDefaultCountryForCurrentUser());
        Assert.Null(service.GetCountryForFirmaKey(new FirmaKey(99)));
        // The gateway is asked with the country's name, not its ISO code, which is what the fake
        // matches on.
        Assert.Equal(["Innsbruck"], service.GetCitiesForZipCode(Oesterreich, "6020"));
        Assert.Empty(service.GetCitiesForZipCode(Oesterreich, " "));
        // A blank postal code yields no cities without asking the gateway, which is why only one
        // call is recorded.
        Assert.Single(adressen.Calls);
    }

    [Fact]
    public void An_address_maps_into_the_editor_and_back_with_the_country_of_its_location()
    {
        var location = new AddressLocationViewModel();
        location.Init("Maria-Theresien-Str. 1", "Innsbruck", "6020", "Tirol", Oesterreich);
        // The DTO claims DE and Deutschland while the location holds Österreich; the result below
        // has AT, so the country comes from the location.
        var adresse = new TypisierteAdresseDto
        {
            AdressTyp = AdressTyp.Lieferadresse, Firma = "ACME", Anrede = "Herr", Name = "Muster",
            UstId = "ATU12345678", Gln = "4012345000009", Telefon = "0512 1", LandIso = "DE", Land = "Deutschland"
        };

        var viewModel = AdresseViewModelMapper.MapToAdresseViewModel(adresse, location);
        viewModel.Firma = "ACME GmbH";
        var result = AdresseViewModelMapper.MapToAdresse(viewModel);

        Assert.Equal((AdressTyp?)AdressTyp.Lieferadresse, result.AdressTyp);
        Assert.Equal(("ACME GmbH", "Herr", "Muster", "ATU12345678", "4012345000009", "0512 1"),
            (result.Firma, result.Anrede, result.Name, result.UstId, result.Gln, result.Telefon));
        Assert.Equal(("Maria-Theresien-Str. 1", "6020", "Innsbruck", "Tirol", "Österreich", "AT"),
            (result.Strasse, result.Postleitzahl, result.Ort, result.Bundesland, result.Land, result.LandIso));
    }

    /// <summary>
    /// A company alone suffices, as does a name with a 13-character GLN; a whitespace-only company
    /// with no name fails, a 14-character GLN fails, and so does a missing street.
    /// </summary>
    [Theory]
    [InlineData("ACME", null, null, "Hauptstr. 1", true)]
    [InlineData(null, "Muster", "4012345000009", "Hauptstr. 1", true)]
    [InlineData(" ", null, null, "Hauptstr. 1", false)]
    [InlineData("ACME", null, "40123450000091", "Hauptstr. 1", false)]
    [InlineData("ACME", null, null, null, false)]
    public void An_address_needs_a_company_or_name_a_gln_of_at_most_13_characters_and_a_complete_location(
        string firma, string name, string gln, string strasse, bool valid)
    {
        // No postal code is set, so for these rows a street, a city and a country are enough for a
        // complete location.
        var location = new AddressLocationViewModel { Street = strasse, City = "Berlin", Country = Deutschland };
        var viewModel = new AdresseViewModel { Firma = firma, Name = name, Gln = gln, Location = location };

        Assert.Equal(valid, viewModel.Validate());
    }

    /// <summary>
    /// storedCheck, when given, answers the stored VAT id check for a customer and VAT id; every
    /// customer is reported as belonging to company 8.
    /// </summary>
    internal static AdresseEditorController Editor(Func<KundeKey, string, UstIdValidationDto> storedCheck = null, IUstIdValidationDialogService dialogs = null)
    {
        var service = LocationService(out _);
        var model = new AdresseEditorModel(Fake<ICommonSelectorDataGateway>.Create().Object, Fake<IAdresseDataGateway>.Create().Object);
        var (validations, _) = Fake<IUstIdValidationDataGateway>.Create((_, args) => storedCheck?.Invoke((KundeKey)args[0], (string)args[1]));
        return new AdresseEditorController(new AddressLocationController(service), model,
            dialogs ?? Fake<IUstIdValidationDialogService>.Create().Object, validations,
            Fake<IKundeDataGateway>.Create((_, _) => new KundeDto { KundeVonFirma = new FirmaKey(8) }).Object);
    }

    [Fact]
    public void The_address_editor_offers_its_choices_defaults_the_country_and_completes_the_city_from_the_postal_code()
    {
        var editor = Editor();
        editor.InitKundeKey(new KundeKey(3));
        editor.Initialize();

        var viewModel = editor.ViewModel;
        var location = (AddressLocationViewModel)viewModel.CurrentAdresseViewModel.Location;
        Assert.Equal([AdressTyp.Rechnungsadresse, AdressTyp.Lieferadresse, AdressTyp.Sonstige], viewModel.VerfuegbareAdresstypen);
        Assert.Equal(["Herr", "Frau"], viewModel.VerfuegbareAnreden);
        // Although the customer belongs to company 8 (DE), the default country is Österreich,
        // taken from the user's company 7.
        Assert.Equal(Oesterreich, location.Country);
        Assert.Equal(["Tirol"], location.AvailableStates);

        // Setting the postal code fills in the city through the fake lookup for 6020.
        location.ZipCode = "6020";
        Assert.Equal("Innsbruck", location.City);
        // Still invalid: there is neither a company nor a name, and no street yet.
        Assert.False(editor.IsCurrentAdresseValid());

        viewModel.CurrentAdresseViewModel.Name = "Muster";
        location.Street = "Maria-Theresien-Str. 1";
        Assert.True(editor.IsCurrentAdresseValid());
        Assert.Equal(("Muster", "Innsbruck", "6020", "AT"),
            (editor.GetCurrentAdresse().Name, editor.GetCurrentAdresse().Ort, editor.GetCurrentAdresse().Postleitzahl, editor.GetCurrentAdresse().LandIso));
    }

    /// <summary>
    /// No stored check leaves the status NotRequested; a stored failure shows Invalid and a stored
    /// success Valid.
    /// </summary>
    [Theory]
    [InlineData(null, UstidPruefungStatus.NotRequested)]
    [InlineData(false, UstidPruefungStatus.Invalid)]
    [InlineData(true, UstidPruefungStatus.Valid)]
    public void The_address_editor_shows_the_stored_check_of_the_vat_id_and_looks_again_when_it_changes(bool? success, UstidPruefungStatus status)
    {
        var asked = new List<string>();
        var editor = Editor((kunde, ustId) =>
        {
            asked.Add(ustId);
            return success == null ? null : new UstIdValidationDto { KundeKey = kunde, ValidationSuccess = success.Value, ValidationDate = new DateTime(2024, 3, 1) };
        });
        // The address and the customer are set before Initialize, which then looks up the stored
        // check for this VAT id.
        editor.InitAdresse(new TypisierteAdresseDto { Firma = "ACME", UstId = "ATU12345678", Strasse = "Ring 1", Ort = "Wien", LandIso = "AT" });
        editor.InitKundeKey(new KundeKey(3));
        editor.Initialize();

        Assert.Equal(status, editor.UstidPruefungViewModel.Status);
        editor.ViewModel.CurrentAdresseViewModel.UmstId = "ATU87654321";
        // Changing the VAT id triggers a new lookup, so both ids reach the gateway in that order.
        Assert.Equal(["ATU12345678", "ATU87654321"], asked);
    }
}
