/*
 * Presents a domain Ticket to the create/edit form: most properties read straight from the ticket
 * and write through its setters, then raise change notification. Subject is the exception: it
 * lives in a local field, starts from the initial message's user subject, and reaches the ticket
 * only when the dialog controller copies it in on create. Status, priority and agent selections
 * are found by matching the ticket's current values against their data sources. Customer and
 * supplier exclude each other, and Closed lets the view release its editor.
 */
using System;
using System.Linq;
using System.Windows;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    public class CreateTicketViewModel : HtmlContentViewModelBase
    {
        private readonly Core.Domain.Ticket.Ticket _ticket;
        private string _subject;
        private Visibility _embeddedImagesOptionsVisibility;

        public CreateTicketViewModel(Core.Domain.Ticket.Ticket ticket,
                                     GruppenSelectorViewModel gruppenSelectorControlViewModel,
                                     ObservableDataSource<TicketStatusViewModel> availableStatusesDatasource,
                                     ObservableDataSource<TicketPriorityViewModel> availablePrioritiesDatasource,
                                     ObservableDataSource<AssigneeViewModel> availableAgentsDatasource, 
                                     AttachmentsControlViewModel fileUploadControlViewModel, 
                                     FindCustomerOrLieferantViewModel findCustomerOrLieferantViewModel, 
                                     ShowEmbeddedImagesViewModel showEmbeddedImagesViewModel,
                                     TicketMessageHyperlinkClickedCommand ticketMessageHyperlinkClickedCommand)
            : base(ticket.GetHtmlContent())
        {
            _ticket = ticket;

            // Assigned through the property so SetField raises change notification, but nothing
            // here writes it back to _ticket.
            Subject = ticket.GetUserSubjectFromInitialMessage();
            GruppenSelectorControlViewModel = gruppenSelectorControlViewModel;
            AvailableStatusesDatasource = availableStatusesDatasource;
            AvailablePrioritiesDatasource = availablePrioritiesDatasource;
            AvailableAgentsDatasource = availableAgentsDatasource;
            FileUploadControlViewModel = fileUploadControlViewModel;
            FindCustomerOrLieferantViewModel = findCustomerOrLieferantViewModel;
            ShowEmbeddedImagesViewModel = showEmbeddedImagesViewModel;
            TicketMessageHyperlinkClickedCommand = ticketMessageHyperlinkClickedCommand;

            // Subject and description rules feed the Validator that the dialog's Save command
            // checks through IsViewModelValid.
            Validator.AddValidationRule(new SubjectValidationRule());
            Validator.AddValidationRule(new DescriptionValidationRule());
        }

        public Core.Domain.Ticket.Ticket GetDomainModel()
        {
            return _ticket;
        }

        public bool AreAttachmentsEditable => _ticket.AreAttachmentsEditable;

        public string Content
        {
            get => HtmlContent;
            // Writes are dropped entirely when the ticket content is not editable. Otherwise the
            // ticket is updated first, and the view is notified only when ChangeDocumentData
            // reports that the displayed document changed.
            set
            {
                if (_ticket.IsContentEditable)
                {
                    _ticket.SetHtmlContent(value);

                    if (ChangeDocumentData(value, IsTrustedAbsender, AllowAllImages))
                    {
                        RaisePropertyChanged(nameof(Content));
                    }
                }
            }
        }

        public GruppenSelectorViewModel GruppenSelectorControlViewModel { get; }
        public ObservableDataSource<TicketStatusViewModel> AvailableStatusesDatasource { get; }
        public ObservableDataSource<TicketPriorityViewModel> AvailablePrioritiesDatasource { get; }
        public ObservableDataSource<AssigneeViewModel> AvailableAgentsDatasource { get; }

        /// <summary>
        /// The getter returns null when no entry's model equals the ticket's status, which leaves
        /// the selection empty.
        /// </summary>
        public TicketStatusViewModel SelectedStatus
        {
            get => AvailableStatusesDatasource.FirstOrDefault(x => { return x.GetModel().Equals(_ticket.Status); });
            set
            {
                _ticket.SetStatus(value.GetModel());
                RaisePropertyChanged(nameof(SelectedStatus));
            }
        }

        public TicketPriorityViewModel SelectedPriority
        {
            // Matches by Priority value, so if several entries share one priority, the first of
            // them is shown.
            get => AvailablePrioritiesDatasource.FirstOrDefault(x => { return x.Priority == _ticket.Priority; });
            set
            {
                _ticket.SetPriority(value.Priority);
                RaisePropertyChanged(nameof(SelectedPriority));
            }
        }

        public AssigneeViewModel SelectedAgent
        {
            // A ticket with no agent yields a null key, which selects an entry whose Key is null
            // if one exists. The setter accepts null and then clears the agent.
            get => AvailableAgentsDatasource.FirstOrDefault(x => { return x.Key == _ticket.AgentModel?.Key; });
            set
            {
                _ticket.SetAgent(value?.GetModel());
                RaisePropertyChanged(nameof(SelectedAgent));
            }
        }

        public DateTime? ReminderDate
        {
            get => _ticket.ReminderDate;
            set
            {
                _ticket.SetReminderDate(value);
                RaisePropertyChanged(nameof(ReminderDate));
            }
        }

        public string Subject
        {
            get => _subject;
            set
            {
                SetField(ref _subject, value, nameof(Subject));
            }
        }

        /// <summary>
        /// Each read builds a new wrapper around the ticket's customer, so two reads do not return
        /// the same instance.
        /// </summary>
        public KundeViewModel KundeViewModel
        {
            get
            {
                if (_ticket.HasCustomer())
                {
                    return new KundeViewModel(_ticket.Kunde);
                }

                return null;
            }
            // A non-null customer replaces any supplier, so a ticket holds at most one of the two.
            // When GetModel returns null the ticket is left unchanged, but the notification is
            // still raised.
            set
            {
                var customerModel = value.GetModel();

                if (customerModel != null)
                {
                    _ticket.RemoveLieferant();
                    _ticket.SetKunde(customerModel);
                }

                RaisePropertyChanged(nameof(KundeViewModel));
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
            // Mirrors the customer setter: a non-null supplier removes the customer first.
            set
            {
                var lieferantModel = value.GetModel();

                if (lieferantModel != null)
                {
                    _ticket.RemoveCustomer();
                    _ticket.SetLieferant(lieferantModel);
                }

                RaisePropertyChanged(nameof(LieferantViewModel));
            }
        }

        public AttachmentsControlViewModel FileUploadControlViewModel { get; }

        public DateTime? TargetDate
        {
            get => _ticket.TargetDate;
            set
            {
                _ticket.SetTargetDate(value);
                RaisePropertyChanged(nameof(TargetDate));
            }
        }

        /// <summary>
        /// Derived from ReminderDate rather than stored. Convert.ToBoolean maps null to false, so
        /// clearing the checkbox removes the reminder. Ticking it sets midnight of the next day,
        /// for example a reminder dated the 11th when ticked on the 10th.
        /// </summary>
        public bool? HasReminderDate
        {
            get => _ticket.ReminderDate.HasValue;
            set
            {
                if (Convert.ToBoolean(value))
                {
                    ReminderDate = DateTime.Today.AddDays(1);
                }
                else
                {
                    ReminderDate = null;
                }

                RaisePropertyChanged(nameof(HasReminderDate));
            }
        }

        public bool IsSubjectEditable => _ticket.IsSubjectEditable;
        
        public bool IsContentEditable => _ticket.IsContentEditable;

        public FindCustomerOrLieferantViewModel FindCustomerOrLieferantViewModel { get; }

        public ShowEmbeddedImagesViewModel ShowEmbeddedImagesViewModel { get; }

        public TicketMessageHyperlinkClickedCommand TicketMessageHyperlinkClickedCommand { get; }

        public Visibility EmbeddedImagesOptionsVisibility
        {
            get => _embeddedImagesOptionsVisibility;
            set
            {
                SetField(ref _embeddedImagesOptionsVisibility, value, nameof(EmbeddedImagesOptionsVisibility));
            }
        }

        public event EventHandler Closed;

        /// <summary>
        /// Called by whoever closes the dialog; the view listens to this event to detach the spell
        /// checker and dispose its rich edit control.
        /// </summary>
        public void OnClosed()
        {
            Closed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clears both contact kinds at once and notifies both properties, so both getters then
        /// return null.
        /// </summary>
        internal void RemoveAnsprechpartner()
        {
            _ticket.RemoveCustomer();
            _ticket.RemoveLieferant();

            RaisePropertyChanged(nameof(KundeViewModel));
            RaisePropertyChanged(nameof(LieferantViewModel));
        }
    }
}
