namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using System.Collections.ObjectModel;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

/// <summary>ViewModel für die "Telefonat anlegen" Ansicht</summary>
public sealed class CreateTelefonatViewModel : HtmlContentViewModelBase
{
    private string? _telefonnummer;
    private MessageDirectionViewModel? _selectedDirection;

    internal CreateTelefonatViewModel(
        AttachmentsControlViewModel fileUploadControlViewModel,
        SaveCommand saveCommand,
        ResetCommand resetCommand) : base(string.Empty)
    {
        this.FileUploadControlViewModel = fileUploadControlViewModel;
        // The incoming direction is kept in a local so the same instance is both in
        // AvailableDirections and selected. A ComboBox matches its SelectedItem against the list,
        // so the two must be the same object.
        var eingehendDirection = new MessageDirectionViewModel(MessageDirection.Incoming);
        AvailableDirections = [
            eingehendDirection,
            new MessageDirectionViewModel(MessageDirection.Outgoing)];

        this.SelectedDirection = eingehendDirection;
        this.SaveCommand = saveCommand;
        this.CancelCommand = resetCommand;
        // Both rules run on validation. The content rule and the phone number rule each only react
        // to their own property name.
        this.Validator.AddValidationRule(new ContentValidationRule());
        this.Validator.AddValidationRule(new TelefonnummerValidationRule());
    }

    /// <summary>
    /// Raised when text should be committed. The view handles it by moving focus out of the editor.
    /// With no view attached, no handler runs.
    /// </summary>
    internal event Action? TextCommitRequested;


    /// <summary>Fileupload Control</summary>
    public AttachmentsControlViewModel FileUploadControlViewModel
    {
        get;
    }

    /// <summary>Der SaveCommand, um die Details des Telefonats zu speichern.</summary>
    public SaveCommand SaveCommand { get; internal set; }

    /// <summary>Der CancelCommand, um die eingegebenen Änderungen zu verwerfen.</summary>
    public ResetCommand CancelCommand { get; internal set; }

    /// <summary>
    /// Die Liste der verfügbaren Richtungen (ausgehend/eingehend)
    /// </summary>
    public ObservableCollection<MessageDirectionViewModel> AvailableDirections { get; }

    /// <summary>
    /// Ruft die Telefonnummer ab oder legt diese fest
    /// </summary>
    public string? Telefonnummer
    {
        get => _telefonnummer;
        set => SetField(ref _telefonnummer, value);
    }

    /// <summary>
    /// Ruft die ausgewählte Richtung ab oder legt diese fest
    /// </summary>
    public MessageDirectionViewModel SelectedDirection
    {
        // Starts as the incoming direction. It can still be set to null through binding, and draft
        // creation would then fail.
        get => _selectedDirection;
        set => SetField(ref _selectedDirection, value);
    }

    internal void Deactivate()
    {
        // Deactivating commits pending editor text, so switching away keeps the last edits.
        this.RequestTextCommit();
    }

    internal void RequestTextCommit()
    {
        this.TextCommitRequested?.Invoke();
    }
}
