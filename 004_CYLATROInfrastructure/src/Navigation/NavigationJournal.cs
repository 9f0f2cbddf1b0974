/*
 * Keeps back/forward navigation history around a current entry in two stacks, whose tops are the
 * nearest entries in each direction. RecordNavigation pushes the current entry onto the back stack
 * and empties forward history. GoBack and GoForward ask the navigator to load the top of a stack,
 * and they move entries between the stacks only once the navigator reports success. A flag is set
 * during these journal navigations, and RecordNavigation ignores entries while it is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CYLATRO.Infrastructure.Navigation
{
    public class NavigationJournal : INavigationJournal
    {
        #region Fields

        /// <summary>
        /// The current entry is held apart from both stacks, in currentEntry.
        /// </summary>
        private readonly Stack<INavigationJournalEntry> backNavigationHistory;
        private readonly Stack<INavigationJournalEntry> forwardNavigationHistory;

        private bool isCurrentlyNavigating;
        private INavigator journalNavigator;
        private INavigationJournalEntry currentEntry;

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigationJournal(INavigator navigator)
        {
            this.backNavigationHistory = new Stack<INavigationJournalEntry>();
            this.forwardNavigationHistory = new Stack<INavigationJournalEntry>();
            this.JournalNavigator = navigator;
        }

        #region Methods

        /// <summary>
        /// The callback is skipped when the reported state is the enum's default value, and GoBack
        /// and GoForward then change nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void JournalNavigate(INavigationJournalEntry entry, Action<NavigationState> callback)
        {
            // While this is true, RecordNavigation ignores entries, so a journal move neither
            // pushes onto the back stack nor clears the forward stack.
            this.isCurrentlyNavigating = true;
            this.JournalNavigator.Navigate(entry.Uri, entry.Parameters, result =>
            {
                this.isCurrentlyNavigating = false;

                if(result.State != default(NavigationState))
                {
                    callback(result.State);
                }
            });
        }

        #endregion

        #region Properties

        public ReadOnlyCollection<INavigationJournalEntry> BackNavigationHistory
        {
            // Returns a snapshot in stack enumeration order, most recent entry first, so later
            // journal changes do not alter it.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return new ReadOnlyCollection<INavigationJournalEntry>(this.backNavigationHistory.ToList()); }
        }

        public INavigator JournalNavigator
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return journalNavigator; }
            [MethodImpl(MethodImplOptions.NoInlining)] private set { this.journalNavigator = value; }
        }

        public INavigationJournalEntry CurrentEntry
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return currentEntry; }
            [MethodImpl(MethodImplOptions.NoInlining)] private set { this.currentEntry = value; }
        }

        public bool CanGoBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return this.backNavigationHistory.Count > 0; }
        }

        public bool CanGoForward
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return this.forwardNavigationHistory.Count > 0; }
        }

        #endregion

        #region Public methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsNavigationTarget(Uri navigationTarget)
        {
            // The current entry is null after Clear and before the first RecordNavigation.
            return (this.CurrentEntry != null && this.CurrentEntry.Uri.Equals(navigationTarget)) || this.BackNavigationHistory.Any(nav => nav.Uri.Equals(navigationTarget));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GoBack()
        {
            if (this.CanGoBack)
            {
                // Peek, not Pop, so the entry stays on the back stack if navigation does not
                // succeed.
                var entry = this.backNavigationHistory.Peek();
                this.JournalNavigate(entry, result =>
                    {
                        if (result == NavigationState.NavigationSuccessful)
                        {
                            // CurrentEntry can be null in a journal built by CreateCopy, whose
                            // back history has no current entry, and then nothing is pushed
                            // forward.
                            if (CurrentEntry != null)
                            {
                                this.forwardNavigationHistory.Push(CurrentEntry);
                            }
                            // Example: with A on top of B in the back stack and current C, success
                            // leaves back [B], forward [C] and current A.
                            this.backNavigationHistory.Pop();
                            this.CurrentEntry = entry;
                        }
                    }
                );
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GoForward()
        {
            if (this.CanGoForward)
            {
                // Same pattern as GoBack, with the roles of the two stacks swapped.
                var entry = this.forwardNavigationHistory.Peek();
                this.JournalNavigate(entry, result =>
                {
                    if (result == NavigationState.NavigationSuccessful)
                    {
                        if (this.CurrentEntry != null)
                        {
                            this.backNavigationHistory.Push(this.CurrentEntry);
                        }
                        this.forwardNavigationHistory.Pop();
                        this.CurrentEntry = entry;
                    }
                }
            );
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RecordNavigation(INavigationJournalEntry entry)
        {
            // Navigations started by GoBack or GoForward are not recorded here, because their
            // stacks are adjusted in their own callbacks.
            if (this.isCurrentlyNavigating == false)
            {
                if (this.CurrentEntry != null)
                {
                    this.backNavigationHistory.Push(this.CurrentEntry);
                }
                // Any newly recorded navigation makes CanGoForward false.
                this.forwardNavigationHistory.Clear();
                this.CurrentEntry = entry;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            this.CurrentEntry = null;
            this.backNavigationHistory.Clear();
            this.forwardNavigationHistory.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public INavigationJournal CreateCopy(INavigator navigator)
        {
            // The copy starts with no current entry and an empty forward history, and its back
            // entries are new objects built from each entry's Uri and Parameters.
            var copy = new NavigationJournal(navigator);

            // Stack enumeration runs from top to bottom, so reversing it keeps the order: with A
            // on top of B, B is pushed first, then A.
            foreach (var entry in this.backNavigationHistory.Reverse())
            {
                copy.backNavigationHistory.Push(new NavigationJournalEntry(entry.Uri, entry.Parameters));
            }

            return copy;
        }

        #endregion
    }
}
