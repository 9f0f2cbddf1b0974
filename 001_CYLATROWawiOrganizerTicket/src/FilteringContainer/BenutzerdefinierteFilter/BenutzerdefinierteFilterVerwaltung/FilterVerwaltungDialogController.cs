/*
 * Wraps the filter editing controller in a dialog with a title, a subtitle, an optional
 * documentation link, a Save command and a Close command, and forwards setup calls to it. Callers
 * need to call SetDatasources before SetItemToEdit, because the content controller builds its view
 * model from the stored sources. Initializing and closing the dialog also initializes and closes
 * the content controller.
 */
using System;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    using AssigneeViewModel = CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels.AssigneeViewModel;

    public sealed class FilterVerwaltungDialogController : DialogController<FilterVerwaltungController>
    {
        private readonly FilterVerwaltungController _controller;

        public FilterVerwaltungDialogController(FilterVerwaltungController contentController)
            : base(contentController)
        {
            _controller = contentController;

            HeaderInformation.Title = Resources.Filterverwaltung_Dialog_Header;
            HeaderInformation.SubTitle = Resources.Filterverwaltung_Dialog_SubHeader;
            // The resource holds the link's text; a link is shown only when it is an absolute URI.
            HeaderInformation.DocumentationLink = Uri.TryCreate(Resources.Filterverwaltung_Dialog_Doku, UriKind.Absolute, out var doku) ? doku : null;

            // Save runs a CommitFilterVerwaltungDialogControllerCommand and is tied to
            // EnsureValidation, so the filter's complete validation decides whether saving is
            // possible.
            DialogCommands.Add(
                DialogCommandViewModel.SaveCommand(new CommitFilterVerwaltungDialogControllerCommand(), EnsureValidation)
            );

            DialogCommands.Add(DialogCommandViewModel.CloseCommand());
        }

        protected override void OnInitialize()
        {
            // The content controller is initialized before the base dialog initializes.
            _controller.Initialize();

            base.OnInitialize();
        }

        private bool EnsureValidation()
        {
            return _controller.EnsureValidation();
        }

        /// <summary>
        /// Builds the edit view model for the given filter; the data sources must already be set
        /// when this is called.
        /// </summary>
        internal void SetItemToEdit(FilterViewModel itemToEdit)
        {
            _controller.InstantiateViewModel(itemToEdit);
        }

        protected override void OnClosing()
        {
            // The content controller is closed before the base dialog runs its own closing.
            _controller.Close();

            base.OnClosing();
        }

        internal void SetDatasources(
            ObservableDataSource<AssigneeViewModel> availableAssigneesDatasource,
            ObservableDataSource<CheckableGruppeViewModel> availableGruppenDatasource,
            ObservableDataSource<ChangeDateRangeViewModel> availableChangeDateRangesDatasource,
            ITableListViewController<TicketPriorityViewModel> availablePrioritiesListViewController,
            ObservableDataSource<ReminderDateRangeViewModel> availableReminderDateRangesDatasource,
            ITableListViewController<TicketStatusViewModel> availableStatusesListViewController,
            ObservableDataSource<TicketReadViewModel> ticketReadItemsDatasource)
        {
            // Passes the sources through unchanged and in the same parameter order.
            _controller.SetDatasources(
                availableAssigneesDatasource,
                availableGruppenDatasource,
                availableChangeDateRangesDatasource,
                availablePrioritiesListViewController,
                availableReminderDateRangesDatasource,
                availableStatusesListViewController,
                ticketReadItemsDatasource
            );
        }
    }
}
