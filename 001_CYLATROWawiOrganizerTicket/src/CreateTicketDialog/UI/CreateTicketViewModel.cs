/*
 * Binds the create/edit ticket dialog to a CreateOrEditTicketModel. Most properties read from that
 * model and write into it, each raising its own change notification. Subject and the
 * embedded-images visibility are held only in this class. Selection properties find the matching
 * entry in the supplied data sources. Setting a customer removes the supplier and setting a
 * supplier removes the customer. Two validation rules, registered in the constructor, check
 * Content and Subject by property name. The view listens to the Closed event.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages;

/// <summary>
///     Viewmodel class for the create/edit ticket dialog shown inside the wawi.
/// </summary>
public class CreateTicketViewModel : HtmlContentViewModelBase
{
    /// <summary>
    /// The one model that all ticket properties read and write. GetDomainModel returns this same
    /// instance, so edits made here are visible to the caller.
    /// </summary>
    private readonly CreateOrEditTicketModel _ticket;
    /// <summary>
    /// Starts as the subject taken from the initial message. This class never writes it back to the
    /// model.
    /// </summary>
    private string _subject;
    private Visibility _embeddedImagesOptionsVisibility;

    /// <summary>
    /// The base class receives the model's HTML content at construction, and the Content getter
    /// returns that content.
    /// </summary>
    internal CreateTicketViewModel(
        CreateOrEditTicketModel ticket,
        GruppenSelectorViewModel gruppenSelectorControlViewModel,
        ObservableDataSource<TicketStatusViewModel> availableStatusesDatasource,
        ObservableDataSource<TicketPriorityViewModel> availablePrioritiesDatasource,
        ObservableDataSource<AssigneeViewModel> availableAgentsDatasource,
        AttachmentsControlViewModel fileUploadControlViewModel,
        FindCustomerOrLieferantViewModel findCustomerOrLieferantViewModel,
        ShowEmbeddedImagesViewModel showEmbeddedImagesViewModel,
        ICommand ticketMessageHyperlinkClickedCommand)
        : base(ticket.GetHtmlContent())
    {
        _ticket = ticket;
        Subject = ticket.GetUserSubjectFromInitialMessage();
        GruppenSelectorControlViewModel = gruppenSelectorControlViewModel;
        AvailableStatusesDatasource = availableStatusesDatasource;
        AvailablePrioritiesDatasource = availablePrioritiesDatasource;
        AvailableAgentsDatasource = availableAgentsDatasource;
        FileUploadControlViewModel = fileUploadControlViewModel;
        FindCustomerOrLieferantViewModel = findCustomerOrLieferantViewModel;
        ShowEmbeddedImagesViewModel = showEmbeddedImagesViewModel;
        TicketMessageHyperlinkClickedCommand = ticketMessageHyperlinkClickedCommand;

        // Validation works per property name: SubjectValidationRule handles "Subject" and
        // DescriptionValidationRule handles "Content".
        Validator.AddValidationRule(new SubjectValidationRule());
        Validator.AddValidationRule(new DescriptionValidationRule());
    }

    /// <summary>
    /// Raised by OnClosed. CreateTicketView subscribes to it to release its rich edit control.
    /// </summary>
    public event EventHandler Closed;

    public GruppenSelectorViewModel GruppenSelectorControlViewModel { get; }

    public ObservableDataSource<TicketStatusViewModel> AvailableStatusesDatasource { get; }

    public ObservableDataSource<TicketPriorityViewModel> AvailablePrioritiesDatasource { get; }

    public ObservableDataSource<AssigneeViewModel> AvailableAgentsDatasource { get; }

    public AttachmentsControlViewModel FileUploadControlViewModel { get; }

    public FindCustomerOrLieferantViewModel FindCustomerOrLieferantViewModel { get; }

    public ShowEmbeddedImagesViewModel ShowEmbeddedImagesViewModel { get; }

    public ICommand TicketMessageHyperlinkClickedCommand { get; }

    public bool AreAttachmentsEditable => _ticket.AreAttachmentsEditable;

    public string Content
    {
        get
        {
            return HtmlContent;
        }

        set
        {
            // When content is not editable, the setter drops the value silently, without
            // notification. Otherwise the model is always updated, but change is raised only when
            // ChangeDocumentData returns true.
            if (_ticket.IsContentEditable)
            {
                _ticket.SetHtmlContent(value);

                if (ChangeDocumentData(value, IsTrustedAbsender, AllowAllImages))
                {
                    RaisePropertyChanged("Content");
                }
            }
        }
    }

    public TicketStatusViewModel SelectedStatus
    {
        get
        {
            // Returns null when no entry in the data source carries the model's status key.
            return AvailableStatusesDatasource.FirstOrDefault(
                x => x.StatusKey.Equals(_ticket.Status.Key));
        }

        set
        {
            // The setter dereferences value, so it expects a non-null selection.
            _ticket.SetStatus(new EditTicketStatusModel(value.StatusKey));
            RaisePropertyChanged("SelectedStatus");
        }
    }

    public TicketPriorityViewModel SelectedPriority
    {
        get
        {
            return AvailablePrioritiesDatasource.FirstOrDefault(
                x => x.Priority == _ticket.Priority);
        }

        set
        {
            _ticket.SetPriority(value.Priority);
            RaisePropertyChanged("SelectedPriority");
        }
    }

    public AssigneeViewModel SelectedAgent
    {
        get
        {
            // If the model has no agent, this compares each entry key with null.
            return AvailableAgentsDatasource.FirstOrDefault(
                x => x.Key == _ticket.AgentModel?.Key);
        }

        set
        {
            // A null selection is ignored, so clearing the selection in the UI keeps the current
            // agent.
            if (value == null)
            {
                return;
            }

            _ticket.SetAgent(new EditTicketAgentModel(value.GetModel().Key));
            RaisePropertyChanged("SelectedAgent");
        }
    }

    public DateTime? ReminderDate
    {
        get { return _ticket.ReminderDate; }

        set
        {
            _ticket.SetReminderDate(value);
            RaisePropertyChanged("ReminderDate");
        }
    }

    public string Subject
    {
        get
        {
            return _subject;
        }

        set
        {
            SetField(ref _subject, value);
        }
    }

    public KundeViewModel KundeViewModel
    {
        get
        {
            // A new KundeViewModel is built on every read, so two reads never return the same
            // instance.
            if (_ticket.HasCustomer())
            {
                return new KundeViewModel(_ticket.Kunde);
            }

            return null;
        }

        set
        {
            // Removes the supplier before setting the customer, so a ticket changed here ends with
            // only the customer.
            EditTicketKunde ticketKunde = value.GetModel();
            _ticket.RemoveLieferant();
            _ticket.SetKunde(ticketKunde);
            RaisePropertyChanged("KundeViewModel");
        }
    }

    public LieferantViewModel LieferantViewModel
    {
        get
        {
            if (_ticket.HasLieferant())
            {
                return new LieferantViewModel(_ticket.Lieferant);
            }

            return null;
        }

        set
        {
            // Mirror of the customer setter: the customer is removed before the supplier is set.
            EditTicketLieferant ticketLieferant = value.GetModel();
            _ticket.RemoveCustomer();
            _ticket.SetLieferant(ticketLieferant);
            RaisePropertyChanged("LieferantViewModel");
        }
    }

    public DateTime? TargetDate
    {
        get { return _ticket.TargetDate; }

        set
        {
            _ticket.SetTargetDate(value);
            RaisePropertyChanged("TargetDate");
        }
    }

    /// <summary>
    /// The getter never returns null.
    /// </summary>
    public bool? HasReminderDate
    {
        get { return _ticket.ReminderDate.HasValue; }
        set
        {
            // Convert.ToBoolean turns a null value into false. For example, checking the box on 10
            // March sets ReminderDate to 11 March at midnight. Unchecking it clears the date. Both
            // go through the ReminderDate setter, which also raises its own notification.
            if (Convert.ToBoolean(value, CultureInfo.CurrentCulture))
            {
                ReminderDate = DateTime.Today.AddDays(1);
            }
            else
            {
                ReminderDate = null;
            }

            RaisePropertyChanged("HasReminderDate");
        }
    }

    public bool IsSubjectEditable => _ticket.IsSubjectEditable;

    public bool IsContentEditable => _ticket.IsContentEditable;

    public Visibility EmbeddedImagesOptionsVisibility
    {
        get
        {
            return _embeddedImagesOptionsVisibility;
        }

        set
        {
            SetField(ref _embeddedImagesOptionsVisibility, value);
        }
    }

    internal CreateOrEditTicketModel GetDomainModel()
    {
        return _ticket;
    }

    public void OnClosed()
    {
        Closed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Clears both contacts and notifies both properties, so both getters now return null.
    /// </summary>
    internal void RemoveAnsprechpartner()
    {
        _ticket.RemoveCustomer();
        _ticket.RemoveLieferant();
        RaisePropertyChanged("KundeViewModel");
        RaisePropertyChanged("LieferantViewModel");
    }
}

/// <summary>
/// Applies only to the "Content" property. Whitespace-only content counts as empty, so "  " fails.
/// </summary>
internal sealed class DescriptionValidationRule : ValidationRuleBase<CreateTicketViewModel>
{
    public override string ValidateProperty(CreateTicketViewModel validationObject, string propertyName)
    {
        if (string.Equals("Content", propertyName, StringComparison.Ordinal) &&
            string.IsNullOrWhiteSpace(validationObject.Content))
        {
            return Resources.TicketErstellenDialog_Fehlermeldung_Wenn_Beschreibung_Leer;
        }

        return ValidationConstants.NoError();
    }
}

/// <summary>
/// Applies only to "Subject". It uses IsNullOrEmpty, so a whitespace-only subject such as " "
/// passes.
/// </summary>
internal sealed class SubjectValidationRule : ValidationRuleBase<CreateTicketViewModel>
{
    public override string ValidateProperty(CreateTicketViewModel validationObject, string propertyName)
    {
        if (string.Equals("Subject", propertyName, StringComparison.Ordinal) &&
            string.IsNullOrEmpty(validationObject.Subject))
        {
            return Resources.TicketErzeugenDialog_BenoetigteFelder_Titel_Message;
        }

        return ValidationConstants.NoError();
    }
}
