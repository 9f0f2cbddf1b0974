/*
 * Holds the state of one entry in the ticket list status area. Status, CurrentStatusValue and
 * HeaderText store their values through the base class SetField, while DisplayText, Exceptions and
 * Identifier are plain auto-properties. The shorter constructor reuses the display text as the
 * header.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatusView
{
    public class TicketListStatusItemViewModel : WawiViewModelBase
    {
        private TicketListStatusItemStatus _status;
        private string _headerText;
        /// <summary>
        /// Starts at 1, which shows as 100 percent under the P format.
        /// </summary>
        private double _currentStatusValue = 1;

        public TicketListStatusItemViewModel(OpenExceptionCommand openExceptionCommand,
            Guid identifier, string headerText, string displayText, TicketListStatusItemStatus status)
        {
            HeaderText = headerText;
            OpenExceptionCommand = openExceptionCommand;
            Identifier = identifier;
            DisplayText = displayText;
            Status = status;
        }

        public TicketListStatusItemViewModel(OpenExceptionCommand openExceptionCommand,
            Guid identifier, string displayText, TicketListStatusItemStatus status)
            : this(openExceptionCommand, identifier, displayText, displayText, status)
        { }

        public TicketListStatusItemStatus Status
        {
            get => _status;
            set => SetField(ref _status, value);
        }

        public string DisplayText { get; set; }

        public OpenExceptionCommand OpenExceptionCommand { get; }
        public List<Exception> Exceptions { get; set; }
        public Guid Identifier { get; set; }
        public double CurrentStatusValue
        {
            get { return _currentStatusValue; }
            set
            {
                SetField(ref _currentStatusValue, value);
            }
        }
        public string HeaderText
        {
            get { return _headerText; }
            set
            {
                SetField(ref _headerText, value);
            }
        }
        public string DisplayFormatString
        {
            get
            {
                // Doubled braces leave a literal placeholder for a later string.Format call.
                // DisplayText "Sync" gives "Sync ({0:P1})", and formatting 0.425 with it shows
                // 42.5 percent with one decimal, in the current culture's percent style.
                return $"{DisplayText} ({{0:P1}})";
            }
        }
    }
}
