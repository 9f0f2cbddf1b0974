/*
 * View model for editing one bank connection. Initialization fills in a default title, a default
 * subtitle and an empty connection where none was given. Saving checks account number, bank code
 * and IBAN before handing on to the base save. A rejected save shows a message and returns false.
 * A form with all six fields blank is accepted but replaces the connection with null, so the
 * caller gets no connection back.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Editors.Properties;

namespace CYLATRO.Wawi.Editors.Bankverbindung;

public class BankverbindungEditorViewModel : ViewModelBase
{
    private readonly IMessageWindowService _messageWindowService;

    public BankverbindungEditorViewModel(IMessageWindowService messageWindowService)
    {
        _messageWindowService = messageWindowService;
    }

    public string Title { get; set; }

    public string Subtitle { get; set; }

    public Uri DocumentationLink { get; internal set; }

    public IBankkontoverbindung Bankkontoverbindung { get; internal set; }

    protected override Task OnInitializeAsync(CancellationToken cancellationToken)
    {
        // ??= keeps a title set by the caller. The fallback depends on whether a connection was
        // passed in, so this step must run before the empty connection is created below; swapping
        // the two would always give the edit title.
        Title ??= Bankkontoverbindung == null
            ? Resources.Bankverbindung_Title_New
            : Resources.Bankverbindung_Title_Edit;

        Subtitle ??= Resources.Bankverbindung_Subtitle;

        // After this the save checks can read Bankkontoverbindung fields without null checks.
        Bankkontoverbindung ??= new BankkontoverbindungDto();

        return base.OnInitializeAsync(cancellationToken);
    }

    /// <summary>
    /// Rejects an account number without bank code, a bank code without account number, and neither
    /// IBAN nor account data in an otherwise filled form, in that order, so the user sees one message
    /// at a time.
    /// </summary>
    protected override Task<bool> OnSaveAsync(CancellationToken cancellationToken)
    {
        // Example: KontoNr "12345" with an empty BLZ stops here, even when an IBAN is filled in.
        if ((!string.IsNullOrWhiteSpace(Bankkontoverbindung.KontoNr)
             && string.IsNullOrWhiteSpace(Bankkontoverbindung.BLZ)))
        {
            _messageWindowService.ShowMessage(
                Resources.BankverbindungEditorViewModel_OnSaveAsync_Error_BLZFehlt,
                Resources.BankverbindungEditorViewModel_OnSaveAsync_BLZ_fehlt_Title);
            
            return Task.FromResult(false);
        }

        // The mirror case: a BLZ without KontoNr, again regardless of the IBAN.
        if (!string.IsNullOrWhiteSpace(Bankkontoverbindung.BLZ)
            && string.IsNullOrWhiteSpace(Bankkontoverbindung.KontoNr))
        {
            _messageWindowService.ShowMessage(
                Resources.BankverbindungEditorViewModel_OnSaveAsync_Error_KontoNrFehlt,
                Resources.BankverbindungEditorViewModel_OnSaveAsync_Error_KontoNrFehlt_Title);
            
            return Task.FromResult(false);
        }

        // A form left completely blank is not rejected here; it clears the connection below.
        if (string.IsNullOrWhiteSpace(Bankkontoverbindung.IBAN)
            && string.IsNullOrWhiteSpace(Bankkontoverbindung.KontoNr)
            && string.IsNullOrWhiteSpace(Bankkontoverbindung.BLZ)
            && !(string.IsNullOrWhiteSpace(Bankkontoverbindung.Inhaber)
                 && string.IsNullOrWhiteSpace(Bankkontoverbindung.BankName)
                 && string.IsNullOrWhiteSpace(Bankkontoverbindung.BIC)))
        {
            // Reached when IBAN, KontoNr and BLZ are all blank but Inhaber, BankName or BIC holds
            // text, for example only a BIC.
            _messageWindowService.ShowMessage(
                Resources.BankverbindungEditorViewModel_OnSaveAsync_Error_IbanOderKontoNrMitBlzFehlt,
                Resources.BankverbindungEditorViewModel_OnSaveAsync_Error_IbanOderKontoNrMitBlzFehlt_Title);
            
            return Task.FromResult(false);
        }

        // Only reached after the checks above passed, so this matches exactly the fully blank
        // form, which is saved as no connection at all.
        if (string.IsNullOrWhiteSpace(Bankkontoverbindung.Inhaber)
            && string.IsNullOrWhiteSpace(Bankkontoverbindung.BankName)
            && string.IsNullOrWhiteSpace(Bankkontoverbindung.KontoNr)
            && string.IsNullOrWhiteSpace(Bankkontoverbindung.BLZ)
            && string.IsNullOrWhiteSpace(Bankkontoverbindung.IBAN)
            && string.IsNullOrWhiteSpace(Bankkontoverbindung.BIC))
            {
                Bankkontoverbindung = null;
            }

        // The base save gives the final result; none of the checks above can reject the fully
        // blank case.
        return base.OnSaveAsync(cancellationToken);
    }
}
