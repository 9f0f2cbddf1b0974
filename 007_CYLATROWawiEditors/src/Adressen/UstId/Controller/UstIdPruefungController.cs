/*
 * Runs a VAT-ID check for one address and writes the outcome into the dialog's view models. The
 * constructor builds the editor view model with a check view model whose command calls back into
 * UstidPruefen on this controller. Initialize must come first, because it supplies the address
 * data and the customer number that the check sends. UstidPruefen sets the busy flag and awaits
 * the VAT service. It then maps the response status to valid, invalid or error, copies the
 * service's status message and clears the busy flag in finally.
 */
using System;
using System.Threading.Tasks;
using cylatroDatabase.classes.cylatroDBClasses;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.VatCheck;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.Editors.Adressen.UstId.Controller;

internal class UstIdPruefungController : WawiContentControllerBase<UstidPruefungEditorViewModel>, IUstIdPruefungController 
{
    private readonly IVatCheckService _vatCheckService;
    /// <summary>
    /// Customer number sent with every check; it stays 0 until Initialize is called.
    /// </summary>
    private int _kKunde;

    public UstIdPruefungController(IVatCheckService vatCheckService)
    {
        _vatCheckService = vatCheckService;
        // The command gets this controller so that executing it reaches UstidPruefen. Its
        // CanExecute reads the busy flag of this same check view model.
        ViewModel = new UstidPruefungEditorViewModel
        {
            UstidPruefungViewModel = new UstidPruefungViewModel(new UstidPruefenCommand(this)),
        };
    }
    
    public IUstidPruefungViewModel UstidPruefungViewModel => ViewModel.UstidPruefungViewModel;
    
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            GC.SuppressFinalize(this);
        }
        
        base.Dispose(disposing);
    }
    
    internal void Initialize(IUstidPruefungAdressDataViewModel adresse, int kKunde)
    {
        ViewModel.AdressAdressDataViewModel = adresse;
        _kKunde = kKunde;
    }

    public async Task UstidPruefen()
    {
        var adressDataViewModel = ViewModel.AdressAdressDataViewModel;
        try
        {
            // Setting IsBusy raises CanExecuteChanged, which disables the check command until
            // finally resets the flag.
            ViewModel.UstidPruefungViewModel.IsBusy = true;
            var result = await _vatCheckService.CheckBzStAsync(adressDataViewModel.UmstId, adressDataViewModel.KundeUmstId, 
                adressDataViewModel.PruefFirmenName, adressDataViewModel.Ort, adressDataViewModel.Plz, adressDataViewModel.Strasse, _kKunde);

            switch (result.ResponseStatus)
            {
                case VatStatus.Valid:
                    // A valid VAT ID whose address the service rejects counts as invalid only when
                    // the stored option is on. Otherwise the case falls through to success.
                    if (result.AddressValidStatus == VatStatus.Invalid)
                    {
                        var treatValidKnandeInvalidAdresseAsInvalid = cylatroOptionsList.GetFromDbBoolNumeric(cylatroOptionsList.Keys.BRAUCHTE_USTID_VALIDIERTE_ADRESSE);
                        if (treatValidKnandeInvalidAdresseAsInvalid)
                        {
                            ViewModel.UstidPruefungViewModel.SetInvalid();
                            // This break leaves the switch, so SetSuccess is skipped.
                            break;
                        }
                    }
                    
                    // SetSuccess formats a message with today's date, but the Message assignment
                    // after the switch replaces that text with the service's status message.
                    ViewModel.UstidPruefungViewModel.SetSuccess(DateTime.Now);
                    break;

                case VatStatus.Invalid:
                case VatStatus.AerroneousFormat:
                    ViewModel.UstidPruefungViewModel.SetInvalid();
                    break;

                case VatStatus.NoIntegration:
                    // The empty error text is replaced right after the switch by the service's
                    // status message.
                    ViewModel.UstidPruefungViewModel.SetError(string.Empty);
                    break;

                default:
                    // Thrown inside the try, so an unexpected status ends in SetError with this
                    // text instead of leaving the method.
                    throw new InvalidOperationException("Unbekannter status");
            }
            
            ViewModel.UstidPruefungViewModel.Message = result.StatusMessage;
        }
        catch (Exception ex)
        {
            // Any failure, including one from the VAT service, becomes an error status carrying
            // the exception message. The status-message assignment is skipped in that case.
            ViewModel.UstidPruefungViewModel.SetError(ex.Message);
        }
        finally
        {
            ViewModel.UstidPruefungViewModel.IsBusy = false;
        }
    }
}
