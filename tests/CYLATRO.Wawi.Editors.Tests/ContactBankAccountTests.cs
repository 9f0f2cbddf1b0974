/*
 * Tests the contact, account-data and bank-connection editor view models. The first two accept a
 * record as soon as any field holds text; the bank connection is saved only with an IBAN or with
 * both account number and bank code, shows a resource message otherwise, and is cleared when left
 * blank.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Editors.Ansprechpartner;
using CYLATRO.Wawi.Editors.Bankverbindung;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Editors.Kontodaten;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data;

namespace CYLATRO.Wawi.Editors.Tests;

public class ContactBankAccountTests
{
    [Theory]
    [InlineData(null, false)]
    [InlineData(nameof(AnsprechpartnerDto.Anrede), true)]
    [InlineData(nameof(AnsprechpartnerDto.Nachname), true)]
    [InlineData(nameof(AnsprechpartnerDto.Email), true)]
    [InlineData(nameof(AnsprechpartnerDto.Mobil), true)]
    public void A_contact_person_is_valid_as_soon_as_one_field_holds_text(string filledField, bool valid)
    {
        // Vorname holds only a space, which does not count as text.
        var dto = new AnsprechpartnerDto { KundeKey = new KundeKey(3), Vorname = " " };
        // The null row sets Telefon to an empty string so no field has text; every other row puts
        // "x" into the named property by reflection.
        typeof(AnsprechpartnerDto).GetProperty(filledField ?? nameof(dto.Telefon))!.SetValue(dto, filledField == null ? "" : "x");

        var viewModel = new AnsprechpartnerEditorViewModel(dto);

        Assert.Equal(valid, viewModel.ValidateAnsprechpartner());
        // The view model exposes a key for the contact in every row, including the invalid one.
        Assert.NotNull(viewModel.AnsprechpartnerKey);
    }

    [Theory]
    [InlineData(null, false)]
    [InlineData(nameof(KundeKontodatenDto.IBAN), true)]
    [InlineData(nameof(KundeKontodatenDto.KartenNr), true)]
    [InlineData(nameof(KundeKontodatenDto.CVV), true)]
    [InlineData(nameof(KundeKontodatenDto.Inhaber), true)]
    public void Account_or_card_data_are_valid_as_soon_as_one_field_holds_text(string filledField, bool valid)
    {
        // BankName holds only a tab and the Standard flag is not text, so without a filled field
        // the record is invalid.
        var dto = new KundeKontodatenDto { KundeKey = new KundeKey(3), Standard = true, BankName = "\t" };
        if (filledField != null)
        {
            typeof(KundeKontodatenDto).GetProperty(filledField)!.SetValue(dto, "x");
        }

        var viewModel = new KontodatenEditorViewModel(dto);

        Assert.Equal(valid, viewModel.ValidateKontodaten());
    }

    /// <summary>
    /// An account number without a bank code and a bank code without an account number each get
    /// their own message; a holder alone gets the IBAN-or-account message; an IBAN alone, or an
    /// account number with a bank code, saves.
    /// </summary>
    [Theory]
    [InlineData("123456", null, null, null, false, nameof(Resources.BankverbindungEditorViewModel_OnSaveAsync_Error_BLZFehlt))]
    [InlineData(null, "10020030", null, null, false, nameof(Resources.BankverbindungEditorViewModel_OnSaveAsync_Error_KontoNrFehlt))]
    [InlineData(null, null, null, "Max Muster", false, nameof(Resources.BankverbindungEditorViewModel_OnSaveAsync_Error_IbanOderKontoNrMitBlzFehlt))]
    [InlineData(null, null, "DE02120300000000202051", "Max Muster", true, null)]
    [InlineData("123456", "10020030", null, null, true, null)]
    [InlineData(" ", null, null, "", true, null)]
    public async Task A_bank_connection_is_saved_with_an_iban_or_an_account_number_and_bank_code_and_cleared_when_blank(
        string kontoNr, string blz, string iban, string inhaber, bool saved, string message)
    {
        var shown = new List<string>();
        // Every message shown is recorded by its first argument, the text.
        var (messages, _) = Fake<IMessageWindowService>.Create((_, args) =>
        {
            shown.Add((string)args[0]);
            return null;
        });
        var viewModel = new BankverbindungEditorViewModel(messages)
        {
            Bankkontoverbindung = new BankkontoverbindungDto { KontoNr = kontoNr, BLZ = blz, IBAN = iban, Inhaber = inhaber }
        };
        await viewModel.InitializeAsync();

        Assert.Equal(saved, await viewModel.SaveAsync());
        // The shown texts must be exactly the named resource's value, read by reflection, or
        // nothing when the row saves.
        Assert.Equal(message == null ? [] : [(string)typeof(Resources).GetProperty(message)!.GetValue(null)], shown);
        // A form left blank clears the connection instead of saving an empty one.
        Assert.Equal(kontoNr == " " && inhaber == "", viewModel.Bankkontoverbindung == null);
    }
}
