/*
 * Keeps the ticket status bar text in step with the label selection. On initialization it
 * subscribes to label selection messages. Each message triggers one count query covering all
 * selected label keys. The selection and the count are stored in fields, and the text is rebuilt
 * from those fields and the grid state. The text is only written once the visible-row count is
 * known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.StatusBar
{
    internal class StatusBarController : WawiContentControllerBase<StatusBarViewModel>
    {
        private readonly IMessageHub _messageHub;

        /// <summary>
        /// Holds the tokens that Subscribe returns for the message hub subscriptions made in
        /// OnInitialize.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();
        private bool _gridIsFiltered;

        private List<LabelModel> _currentlySelectedLabels = new List<LabelModel>();
        /// <summary>
        /// -1 marks a value not known yet; the label total is first set by a selection message.
        /// </summary>
        private int _allInLabelsExistingTickets = -1;
        private int _numberOfVisibleTicketsInGrid = -1;
        private readonly ITicketService _ticketService;

        internal StatusBarController(IMessageHub messageHub, ITicketService ticketService)
        {
            _messageHub = messageHub;
            _ticketService = ticketService;
            ViewModel = new StatusBarViewModel();
        }

        protected override void OnInitialize()
        {
            _messageBusSubscriptions.Add(_messageHub.Subscribe<LabelSelectionChangedMessage>(OnSelectedLabelChanged));

            base.OnInitialize();
        }

        private void OnSelectedLabelChanged(LabelSelectionChangedMessage e)
        {
            var numberOfTicketsInLabel =
                _ticketService.GetNumberOfTicketsInLabel(e.SelectedLabels.Select(selectedLabel =>
                    selectedLabel.GetKey()).ToList());

            // Both fields are written before UpdateStatusBarText runs, because it reads these
            // fields rather than the message.
            _currentlySelectedLabels = e.SelectedLabels;
            _allInLabelsExistingTickets = numberOfTicketsInLabel;

            UpdateStatusBarText();
        }

        private void UpdateStatusBarText()
        {
            // While the visible count is still -1, the existing text is kept as it is.
            if (_numberOfVisibleTicketsInGrid != -1)
            {
                if (_gridIsFiltered)
                {
                    // Example: 3 selected labels, 12 visible rows and 40 tickets in those labels
                    // give the filtered multi mask "3", 12 and 40. With one label, its DisplayText
                    // takes the place of the count. The single-label branch reads First(), so it
                    // needs at least one selected label.
                    ViewModel.TicketStatusText =
                        _currentlySelectedLabels.Count() > 1 
                            ? string.Format(CYLATRO_Wawi_Organizer_Ticket.StatusBar_Mask_AusgewaehlteLabels_Multi_MitFilter, _currentlySelectedLabels.Count.ToString(), _numberOfVisibleTicketsInGrid, _allInLabelsExistingTickets) 
                            : string.Format(CYLATRO_Wawi_Organizer_Ticket.StatusBar_Mask_AusgewaehlteLabels_Single_MitFilter, _currentlySelectedLabels.First().DisplayText, _numberOfVisibleTicketsInGrid, _allInLabelsExistingTickets);
                }
                else
                {
                    // Without a filter, the visible-row count is left out and only the label total
                    // is shown.
                    ViewModel.TicketStatusText =
                        _currentlySelectedLabels.Count() > 1 
                            ? string.Format(CYLATRO_Wawi_Organizer_Ticket.StatusBar_Mask_AusgewaehlteLabels_Multi, _currentlySelectedLabels.Count.ToString(), _allInLabelsExistingTickets) 
                            : string.Format(CYLATRO_Wawi_Organizer_Ticket.StatusBar_Mask_AusgewaehlteLabels_Single, _currentlySelectedLabels.First().DisplayText, _allInLabelsExistingTickets);
                }
            }
        }
    }
}
