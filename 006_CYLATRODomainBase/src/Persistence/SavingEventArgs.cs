/*
 * Tells an item about to be saved whether it is dirty; the shared Clean and Dirty instances can be
 * reused instead of allocating new args.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Domain.Base.Persistence
{
    [ExcludeFromCodeCoverage]
    public class SavingEventArgs : EventArgs
    {
        public static readonly SavingEventArgs Clean = new SavingEventArgs(false);
        public static readonly SavingEventArgs Dirty = new SavingEventArgs(true);

        private readonly bool _isDirty;

        public SavingEventArgs(bool isDirty)
        {
            _isDirty = isDirty;
        }

        public bool IsDirty => _isDirty;
    }
}
