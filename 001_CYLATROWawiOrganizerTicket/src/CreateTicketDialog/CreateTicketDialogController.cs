/*
 * Backs the create/edit ticket dialog by wrapping a CreateTicketController that holds the form
 * content. The constructor sets the header and registers a Save command, enabled only while a
 * status is chosen and the view model validates, plus a Cancel command. SetTicketToEdit must run
 * before UpdateNeccessaryFields, because it stores the ticket that method writes to and passes it
 * on to the content controller. Initialization and closing reach the content controller before the
 * base dialog, and the change set and embedded-image flag are read back from it.
 */
using CYLATRO.Data.Contracts.Gateways.NummernkreiseVerwaltung;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;
using System;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    internal class CreateTicketDialogController : DialogController<CreateTicketController>
    {
        private readonly INummernkreiseGateway _nummernkreiseGateway;
        private readonly IUserAccountService _userAccountService;
        /// <summary>
        /// Assigned only by SetTicketToEdit; until then it is null, and UpdateNeccessaryFields
        /// would fail on a create operation.
        /// </summary>
        private Core.Domain.Ticket.Ticket _ticket;

        public CreateTicketDialogController(CreateTicketController contentController,
                                            INummernkreiseGateway nummernkreiseGateway,
                                            IUserAccountService userAccountService) : base(contentController)
        {
            _nummernkreiseGateway = nummernkreiseGateway;
            _userAccountService = userAccountService;

            SetHeaderInformations(Resources.TicketErstellenBearbeiten_Header_Titel, Resources.TicketErstellenBearbeiten_Header_Untertitel);

            var commitTicketDialogCommand = new CommitTicketDialogCommand(this);
            // The Func is asked again whenever the dialog re-evaluates the command, so Save turns
            // on and off as the content's status selection and validation change.
            DialogCommands.Add(DialogCommandViewModel.SaveCommand(commitTicketDialogCommand,new Func<bool>(CanSaveViewModel)));
            DialogCommands.Add((DialogCommandViewModel.CancelCommand()));
        }

        /// <summary>
        /// Only a create operation is touched: the ticket receives a freshly drawn number and the
        /// subject typed in the view model, which the view model keeps apart from the ticket.
        /// Editing an existing ticket leaves both unchanged.
        /// </summary>
        public void UpdateNeccessaryFields()
        {
            if (DialogContentController.IsCreateOperation)
            {
                // Each call draws the next ticket number scoped to the current user's primary
                // company key, so calling this twice for one ticket consumes two numbers.
                var uniqueId = _nummernkreiseGateway.GetNextTicketNumber(_userAccountService.CurrentUser.PrimaryBenutzerFirmaKey);
                _ticket.SetUniqueId(uniqueId);
                _ticket.SetSubject(DialogContentController.ViewModel.Subject);
            }
        }

        /// <summary>
        /// Both checks are evaluated before combining, so validation runs even when no status is
        /// selected.
        /// </summary>
        private bool CanSaveViewModel()
        {
            var isStatusChosen = DialogContentController.SelectedStatusExists();

            var isViewModelValid = DialogContentController.IsViewModelValid();

            var isValid = isStatusChosen && isViewModelValid;

            return isValid;
        }

        /// <summary>
        /// The content controller is initialized before the base dialog, so its data is in place
        /// when base initialization continues.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            await base.DialogContentController.InitializeAsync();
            await base.OnInitializeAsync();
        }

        /// <summary>
        /// The content is closed first so it can release its resources before the base dialog
        /// finishes closing.
        /// </summary>
        protected override void OnClosing()
        {
            base.DialogContentController.Close();
            base.OnClosing();
        }

        internal void SetTicketToEdit(Core.Domain.Ticket.Ticket ticketToEdit)
        {
            this._ticket = ticketToEdit;

            base.DialogContentController.SetTicketToEdit(ticketToEdit);
        }

        internal void SetHeaderInformations(string dialogHeader, string dialogSubHeader)
        {
            base.HeaderInformation.Title = dialogHeader;
            base.HeaderInformation.SubTitle = dialogSubHeader;

            // The help link is reset on every header change and comes from a resource string, so
            // that string must be a valid absolute URI or the Uri constructor throws.
            base.HeaderInformation.DocumentationLink = new Uri(Resources.TicketErstellenBearbeiten_Doku);
        }

        internal TicketChangeSet GetTicketChangeSet()
        {
            var ticketChangeSet = DialogContentController.GetTicketChangeSet();
            
            return ticketChangeSet;
        }

        internal bool ShowEmbeddedImagesChanged => DialogContentController.ShowEmbeddedImagesChanged;
    }
}
