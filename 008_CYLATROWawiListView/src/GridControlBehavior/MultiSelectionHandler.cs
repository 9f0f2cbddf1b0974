/*
 * Passes selection requests for a multi-selection grid to the inherited base handler, which it
 * uses without any overrides.
 */
using System.Runtime.CompilerServices;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    internal sealed class MultiSelectionHandler : SelectionHandlerBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiSelectionHandler(GridControlSelectionBehavior selectionBehavior)
            : base(selectionBehavior)
        {
        }
    }
}
