/*
 * Event arguments holding the selected paperbin state as a boolean, set in the internal
 * constructor and read-only afterwards.
 */
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer
{
    internal class PaperbinSelectionChangedEventArgs : EventArgs
    {
        internal PaperbinSelectionChangedEventArgs(bool selectedPaperbinState)
        {
            SelectedPaperbinState = selectedPaperbinState;
        }

        internal bool SelectedPaperbinState { get; }
    }
}
