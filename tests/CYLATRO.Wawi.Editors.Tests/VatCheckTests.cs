/*
 * Runs VAT-id checks against a VatServiceHost started on a free loopback port for each test
 * instance, with Settings.Default["BzStServiceUrl"] pointed at it. Stored check results are
 * captured from a faked gateway into _stored. The fixture controller starts with its own id
 * DE123456789, an address and customer 42. The tests vary the customer's id, break the service, or
 * drive the check through the address editor's dialog, and Dispose shuts the host down after each
 * test.
 */
using System.Net;
using System.Net.Sockets;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;
using CYLATRO.Wawi.Editors.Adressen.UstId;
using CYLATRO.Wawi.Editors.Adressen.UstId.Controller;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Editors.Contracts.Repository;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Editors.Services;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business.Historie;
using CYLATRO.Wawi.UserManagement.Contracts;
using VatService;

namespace CYLATRO.Wawi.Editors.Tests;

public sealed class VatCheckTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance per test and calls Dispose after it, so every test has its own
    /// host and port.
    /// </summary>
    private readonly VatServiceHost _service;
    private readonly List<UstIdValidationDto> _stored = new();
    private readonly UstIdPruefungController _controller;

    public VatCheckTests()
    {
        var url = $"http://127.0.0.1:{FreePort()}/";
        _service = new VatServiceHost(url);
        // The URL setting is global and is overwritten by each test instance with its own host.
        Settings.Default["BzStServiceUrl"] = url;
        // Every gateway call is taken as a save of the UstIdValidationDto in args[0]; returning
        // null leaves the Fake's default result.
        var (gateway, _) = Fake<IUstIdValidationDataGateway>.Create((_, args) =>
        {
            _stored.Add((UstIdValidationDto)args[0]);
            return null;
        });
        _controller = new UstIdPruefungController(new VatCheckService(gateway));
        // 42 is the customer key the stored record is expected to carry.
        _controller.Initialize(new UstidPruefungAdressDataViewModel
        {
            UmstId = "DE123456789", PruefFirmenName = "ACME", Strasse = "Ring 1", Plz = "1010", Ort = "Wien"
        }, 42);
    }

    /// <summary>
    /// The answer texts are the ones the local host is expected to give for each id; the rows cover
    /// a valid id, a malformed one and an invalid country code.
    /// </summary>
    [Theory]
    [InlineData("ATU12345678", UstidPruefungStatus.Valid, "Die angefragte USt-IdNr. ist gültig.")]
    [InlineData("ATU1234", UstidPruefungStatus.Invalid, "Die angefragte USt-IdNr. entspricht nicht dem Aufbau des Mitgliedstaates.")]
    [InlineData("QQ12345", UstidPruefungStatus.Invalid, "Die angefragte USt-IdNr. hat ein ungültiges Länderkennzeichen.")]
    public async Task A_vat_id_is_confirmed_by_the_service_and_the_outcome_stored_for_the_customer(string kundeUstId, UstidPruefungStatus status, string answer)
    {
        _controller.ViewModel.AdressAdressDataViewModel.KundeUmstId = kundeUstId;

        await _controller.UstidPruefen();

        var result = _controller.ViewModel.UstidPruefungViewModel;
        Assert.Equal(status, result.Status);
        Assert.False(result.IsBusy);
        // The message starts with the service's answer, followed by a line on the company name.
        Assert.StartsWith(answer + Environment.NewLine + "Firmenname: vom Mitgliedstaat nicht mitgeteilt", result.Message);
        // Exactly one record is stored per check, for customer 42, marked successful only for
        // Valid, with the address given to Initialize.
        var stored = Assert.Single(_stored);
        Assert.Equal((42, kundeUstId, status == UstidPruefungStatus.Valid, "ACME", "Ring 1", "1010", "Wien"),
            (stored.KundeKey.kKunde, stored.UstId, stored.ValidationSuccess, stored.ValidationData.Firma,
                stored.ValidationData.Strasse, stored.ValidationData.Plz, stored.ValidationData.Ort));
    }

    [Fact]
    public async Task A_check_the_service_cannot_answer_or_that_fails_is_an_error_and_stores_nothing()
    {
        // Changing the own id makes the first check fail on the own id, whatever the customer's
        // id.
        _controller.ViewModel.AdressAdressDataViewModel.UmstId = "ATU99999999";
        _controller.ViewModel.AdressAdressDataViewModel.KundeUmstId = "ATU12345678";

        await _controller.UstidPruefen();

        Assert.Equal(UstidPruefungStatus.Error, _controller.UstidPruefungViewModel.Status);
        Assert.StartsWith("Die eigene deutsche USt-IdNr. ist ungültig.", _controller.ViewModel.UstidPruefungViewModel.Message);

        // A freshly freed port has no listener, so the second request cannot be answered.
        Settings.Default["BzStServiceUrl"] = $"http://127.0.0.1:{FreePort()}/";
        await _controller.UstidPruefen();

        Assert.Equal(UstidPruefungStatus.Error, _controller.UstidPruefungViewModel.Status);
        // The failure message differs from the not-checked text, and IsBusy is cleared even though
        // the request failed.
        Assert.NotEqual(Resources.Ustid_Abfrage_Result_NotChecked, _controller.ViewModel.UstidPruefungViewModel.Message);
        Assert.False(_controller.UstidPruefungViewModel.IsBusy);
        // Neither failed check stores a record.
        Assert.Empty(_stored);
    }

    [Fact]
    public async Task The_address_editors_check_runs_in_the_dialog_and_the_editor_shows_its_result()
    {
        // The dialog shows the check; the user runs it once and closes the dialog.
        var (window, _) = Fake<IDialogWindowService>.Create((_, args) =>
        {
            // Blocks until the check has finished, so the faked ShowDialog returns only after the
            // dialog's controller holds the result.
            Task.Run(((UstIdPruefungDialogController)args[0]).DialogContentController.UstidPruefen).Wait();
            return null;
        });
        // Every resolve returns a dialog controller wrapping the fixture controller, so the dialog
        // runs against the local host.
        var (resolver, _) = Fake<IInstanceResolver>.Create((_, _) => new UstIdPruefungDialogController(_controller));
        // Firm 8 resolves to the own id DE123456789; any other firm to null.
        var (firmen, _) = Fake<IFirmaDataGateway>.Create((_, args) => ((FirmaKey)args[0]).kFirma == 8 ? "DE123456789" : null);
        var editor = AddressTests.Editor(dialogs: new UstIdValidationDialogService(window, Fake<IUserAccountService>.Create().Object,
            resolver, firmen, Fake<IMessageWindowService>.Create().Object, Fake<IHistorieWriterService>.Create().Object));
        // An Austrian address for customer 42, matching the fixture's valid row.
        editor.InitAdresse(new TypisierteAdresseDto { Firma = "ACME", UstId = "ATU12345678", Strasse = "Ring 1", Postleitzahl = "1010", Ort = "Wien", LandIso = "AT" });
        editor.InitKundeKey(new KundeKey(42));
        editor.Initialize();

        await editor.UstidPruefen();

        // The editor takes over the dialog's Valid status and message.
        Assert.Equal((UstidPruefungStatus.Valid, Resources.Ustid_Abfrage_Result_Valid),
            (editor.ViewModel.UstidPruefungViewModel.Status, editor.ViewModel.UstidPruefungViewModel.Message));
    }

    private static int FreePort()
    {
        // Port 0 lets the operating system pick a free port; stopping the listener releases it for
        // the host or, in the failure test, leaves it unused.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose() => _service.Dispose();
}
