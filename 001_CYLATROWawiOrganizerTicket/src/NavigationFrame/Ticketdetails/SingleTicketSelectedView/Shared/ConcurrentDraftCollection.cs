/*
 * Keeps at most one draft per ticket key in a change-tracking collection and guards every access
 * with one lock, so drafts can be read, replaced and removed from several threads. Adding a draft
 * for a key that already has one replaces the old draft. Bulk appending suspends tracking while it
 * adds.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared
{
    internal sealed class ConcurrentDraftCollection<T> where T : TicketItemDraftBase
    {
        private readonly object _draftCollectionLock = new object();
        private readonly ChangeTrackingCollection<T> _drafts = new ChangeTrackingCollection<T>();

        /// <summary>
        /// Returns false and sets the draft to null when no draft has this key.
        /// </summary>
        internal bool TryGetDraft(TicketKey ticketKey, out T draft)
        {
            lock (_draftCollectionLock)
            {
                draft = _drafts.FirstOrDefault(x => x.TicketKey == ticketKey);
                return draft is not null;
            }
        }

        internal bool RemoveDraft(T draft)
        {
            lock (_draftCollectionLock)
            {
                return _drafts.Remove(draft);
            }
        }

        internal void RemoveDraftsWithTicketKey(TicketKey ticketKey)
        {
            RemoveDraftsWithTicketKeys(ticketKey.Yield());
        }


        /// <summary>
        /// Matches are materialized into a list before any removal, so the collection is not
        /// changed while the query over it runs, and keys without a draft are skipped. RemoveDraft
        /// takes the same lock again, which is allowed because C# locks are reentrant on the same
        /// thread.
        /// </summary>
        internal void RemoveDraftsWithTicketKeys(IEnumerable<TicketKey> ticketKeys)
        {
            lock (_draftCollectionLock)
            {
                foreach (var draft in ticketKeys.Select(ticketKey => _drafts.FirstOrDefault(x => x.TicketKey == ticketKey)).Where(matchingDraft => matchingDraft is not null).ToList())
                {
                    RemoveDraft(draft);
                }
            }
        }

        internal void AppendDraftsUntracked(IEnumerable<T> drafts)
        {
            lock (_draftCollectionLock)
            {
                _drafts.SuspendTracking();
                foreach (var draft in drafts)
                {
                    AddOrUpdateDraft(draft);
                }
                _drafts.StartTracking();
            }
        }

        /// <summary>
        /// The Contains check also catches the same instance. In either case Single removes the one
        /// draft with this key, which relies on the one-per-key rule. The replacement is then added
        /// at the end of the collection.
        /// </summary>
        internal void AddOrUpdateDraft(T currentDraft)
        {
            CodeGuard.ArgumentNotNull(currentDraft, nameof(currentDraft));

            lock (_draftCollectionLock)
            {
                if (_drafts.Contains(currentDraft) || _drafts.Any(x => x.TicketKey == currentDraft.TicketKey))
                {
                    _drafts.Remove(_drafts.Single(x => x.TicketKey == currentDraft.TicketKey));
                }

                _drafts.Add(currentDraft);
            }
        }
        
        /// <summary>
        /// Built under the lock so the change set is never taken in the middle of an add or a
        /// remove.
        /// </summary>
        internal IChangeSet<T> GetChangeSet()
        {
            lock (_draftCollectionLock)
            {
                return _drafts.GetChangeSet();
            }
        }
    }
}
