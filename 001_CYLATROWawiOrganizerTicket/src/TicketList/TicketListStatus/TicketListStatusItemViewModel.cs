/*
 * Holds the data for one entry in the ticket list's status area: its header, display text, Status,
 * progress value and exceptions. The exceptions go with the OpenExceptionCommand the entry
 * carries. Only Status, CurrentStatusValue and HeaderText raise change notifications through
 * SetField.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;

public class TicketListStatusItemViewModel : WawiViewModelBase
{
    private TicketListStatusItemStatus _status;
    private string _headerText;
    /// <summary>
    /// Progress is a fraction, so the starting value of 1.0 reads as 100 percent under the P
    /// format.
    /// </summary>
    private double _currentStatusValue = 1.0;

    public TicketListStatusItemViewModel(OpenExceptionCommand openExceptionCommand, Guid identifier, string headerText, string displayText, TicketListStatusItemStatus status)
    {
        HeaderText = headerText;
        OpenExceptionCommand = openExceptionCommand;
        Identifier = identifier;
        DisplayText = displayText;
        Status = status;
    }
    /// <summary>
    /// Uses the display text as the header too.
    /// </summary>
    public TicketListStatusItemViewModel(OpenExceptionCommand openExceptionCommand, Guid identifier, string displayText, TicketListStatusItemStatus status) : this(openExceptionCommand, identifier, displayText, displayText, status)
    {
    }

    public string DisplayText { get; set; }
    public OpenExceptionCommand OpenExceptionCommand { get; }
    public IList<Exception> Exceptions { get; set; }
    public Guid Identifier { get; set; }
    public TicketListStatusItemStatus Status
    {
        get => _status;
        set => SetField(ref _status, value);
    }

    public double CurrentStatusValue
    {
        get => _currentStatusValue;
        set => SetField(ref _currentStatusValue, value);
    }

    public string HeaderText
    {
        get => _headerText;
        set => SetField(ref _headerText, value);
    }

    /// <summary>
    /// Fills {0} with a fraction in percent with one decimal. For example, 0.5 shows as about 50.0
    /// % after DisplayText, spaced by culture.
    /// </summary>
    public string DisplayFormatString => DisplayText + " ({0:P1})";
}
