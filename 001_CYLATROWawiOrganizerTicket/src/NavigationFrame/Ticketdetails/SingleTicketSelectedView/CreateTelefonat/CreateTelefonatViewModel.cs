/*
 * Holds the state of the Telefonat editor: HTML content from the base class, a Telefonnummer, a
 * call direction chosen from two options, an attachments view model, and the save and cancel
 * commands. The constructor registers two validation rules, one for HtmlContent and one for
 * Telefonnummer. Deactivate raises DeactivationRequested, which the view handles by moving focus.
 * MessageDirectionViewModel pairs a MessageDirection with its display text.
 */
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using System;
using System.Collections.ObjectModel;
using System.Windows;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;

public sealed class CreateTelefonatViewModel : HtmlContentViewModelBase
{
    /// <summary>
    /// Raised by Deactivate. Null-conditional invocation makes it a no-op when no view has
    /// subscribed.
    /// </summary>
    internal event Action DeactivationRequested;
    #region fields

    private string _telefonnummer;
    private MessageDirectionViewModel _selectedDirection;

    #endregion // fields

    #region constructors

    internal CreateTelefonatViewModel(AttachmentsControlViewModel fileUploadControlViewModel, SaveCommand saveCommand, ResetCommand resetCommand)
    {
        FileUploadControlViewModel = fileUploadControlViewModel;
        // Eingehend is both the first option in the list and the initial selection.
        var defaultOption = new MessageDirectionViewModel(MessageDirection.Eingehend);
        AvailableDirections = new ObservableCollection<MessageDirectionViewModel> { defaultOption, new MessageDirectionViewModel(MessageDirection.Ausgehend) };
        SelectedDirection = defaultOption;
        SaveCommand = saveCommand;
        CancelCommand = resetCommand;
        // Both rules are registered here, so a full validation reports an empty HtmlContent and an
        // empty Telefonnummer.
        Validator.AddValidationRule(new ContentValidationRule());
        Validator.AddValidationRule(new TelefonnummerValidationRule());
    }

    #endregion

    #region methods

    internal void Deactivate()
    {
        DeactivationRequested?.Invoke();
    }

    #endregion // methods

    #region properties

    public AttachmentsControlViewModel FileUploadControlViewModel
    {
        get;
    }

    public SaveCommand SaveCommand
    {
        get;
        internal set;
    }

    public ResetCommand CancelCommand
    {
        get;
        internal set;
    }

    public string Telefonnummer
    {
        get
        {
            return _telefonnummer;
        }
        set
        {
            SetField(ref _telefonnummer, value);
        }
    }
    public ObservableCollection<MessageDirectionViewModel> AvailableDirections { get; }
    public MessageDirectionViewModel SelectedDirection
    {
        get => _selectedDirection;
        set => SetField(ref _selectedDirection, value);
    }

    #endregion // properties
}

public class MessageDirectionViewModel : CYLATRO.Wawi.Contracts.Mvcvm.ViewModel.WawiViewModelBase
{
    /// <summary>
    /// GetDisplayName throws for any value other than Eingehend or Ausgehend, so only those two can
    /// be wrapped.
    /// </summary>
    public MessageDirectionViewModel(MessageDirection value)
    {
        Value = value;
        DisplayName = value.GetDisplayName();
    }
    public string DisplayName { get; set; }
    public MessageDirection Value { get; }
}
