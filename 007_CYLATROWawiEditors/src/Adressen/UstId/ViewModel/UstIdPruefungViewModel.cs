/*
 * Holds the state of one VAT-ID check: a status, a display message and a busy flag, together with
 * the command that starts the check. The Set methods each move to one status and set a matching
 * message. SetSuccess without a date keeps the previous message. Changing IsBusy re-evaluates the
 * command's CanExecute, which reads IsBusy.
 */
using System;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;

namespace CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;

public class UstidPruefungViewModel : DeprecatedViewModelBase, IUstidPruefungViewModel
{
    private UstidPruefungStatus _status;
    private bool _isBusy;
    private string _message;

    public UstidPruefungViewModel(UstidPruefenCommand cmd)
    {
        Command = cmd;
        _message = Resources.Ustid_Abfrage_Result_NotChecked;
        // Starts as not requested with the not-checked text, the same state that ResetStatus
        // restores.
        _status = UstidPruefungStatus.NotRequested;
    }
     
    public CommandBase Command { get; }

    public bool IsBusy 
    { 
        get => _isBusy;
        set
        {
            if (SetField(ref _isBusy, value))
            {
                // Runs only on an actual change, so assigning the same value again does not
                // requery the command.
                Command.RaiseCanExecuteChanged();
            }
        }
    }

    public UstidPruefungStatus Status
    {
        get => _status;
        set => SetField(ref _status, value);
    }

    public string Message
    {
        get => _message;
        internal set => SetField(ref _message, value);
    }

    public void SetOutdated(DateTime? validationDate, UstIdValidationDataDto oldData)
    {
        Status = UstidPruefungStatus.ValidWithChanges;
        // A null date leaves the first placeholder empty. oldData must not be null, because its
        // fields are read here.
        Message = string.Format(Resources.Ustid_Abfrage_Result_Valid_Outdated, validationDate?.ToString("dd.MM.yyyy"), oldData.Firma, oldData.Strasse, oldData.Ort, oldData.Plz);
    }

    public void ResetStatus()
    {
        Status = UstidPruefungStatus.NotRequested;
        Message = Resources.Ustid_Abfrage_Result_NotChecked;
    }

    public void SetError(string message)
    {
        Status = UstidPruefungStatus.Error;
        Message = message;
    }

    public void SetSuccess(DateTime? validationDate)
    {
        Status = UstidPruefungStatus.Valid;
        // With a null date only the status changes, and the old message stays.
        if (validationDate != null)
        {
            Message = string.Format(Resources.Ustid_Abfrage_Result_Valid, validationDate.Value.ToString("dd.MM.yyyy"));
        }
    }
    
    public void SetInvalid()
    {
        Status = UstidPruefungStatus.Invalid;
        Message = Resources.Ustid_Abfrage_Result_Invalid;
    }
}
