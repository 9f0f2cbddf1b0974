/*
 * Tells a saved item whether it was dirty before the save; the shared Clean and Dirty instances
 * can be reused instead of allocating new args.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Domain.Base.Persistence
{
    [ExcludeFromCodeCoverage]
    public class SavedEventArgs : EventArgs
    {
        public static readonly SavedEventArgs Clean = new SavedEventArgs(false);
        public static readonly SavedEventArgs Dirty = new SavedEventArgs(true);

        private readonly bool _wasDirty;

        public SavedEventArgs(bool wasDirty)
        {
            _wasDirty = wasDirty;
        }

        public bool WasDirty => _wasDirty;
    }
}
