/*
 * Event arguments holding one bool, the selected paperbin state. It is fixed at construction and
 * only read afterwards.
 */
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;

internal class PaperbinSelectionChangedEventArgs : EventArgs
{
    internal PaperbinSelectionChangedEventArgs(
        bool selectedPaperbinState)
    {
        SelectedPaperbinState = selectedPaperbinState;
    }

    internal bool SelectedPaperbinState { get; }
}
