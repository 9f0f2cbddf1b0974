/*
 * Carries the navigation target being left and the one being entered for a target-changed event,
 * both fixed at construction and exposed read-only; the constructor accepts whatever values the
 * raiser passes, including null.
 */
using System;
using System.Runtime.CompilerServices;

namespace CYLATRO.Infrastructure.Navigation
{
    public class NavigationTargetChangedEventArgs : EventArgs
    {
        private readonly INavigationTarget newTarget;
        private readonly INavigationTarget oldTarget;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigationTargetChangedEventArgs(INavigationTarget oldTarget, INavigationTarget newTarget)
        {
            this.oldTarget = oldTarget;
            this.newTarget = newTarget;
        }

        public INavigationTarget NewTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return newTarget; }
        }

        public INavigationTarget OldTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return oldTarget; }
        }
    }
}
