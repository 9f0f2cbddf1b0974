/*
 * Keeps at most one draft per ticket key in a change-tracking collection, and every read and write
 * goes through one lock. Lookups, removals and add-or-replace all match drafts by TicketKey.
 * AppendDraftsUntracked loads drafts with tracking suspended, while single AddOrUpdateDraft and
 * RemoveDraft calls run with tracking on and feed GetChangeSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared;

internal sealed class ConcurrentDraftCollection<T>
    where T : TicketItemDraftBase
{
    private readonly object _draftCollectionLock = new();
    private readonly ChangeTrackingCollection<T> _drafts = new();

    internal bool TryGetDraft(TicketKey ticketKey, out T? draft)
    {
        lock (_draftCollectionLock)
        {
            draft = _drafts.FirstOrDefault(x => x.TicketKey == ticketKey);
            return draft != null;
        }
    }

    internal bool RemoveDraft(T draft)
    {
        lock (_draftCollectionLock)
        {
            return _drafts.Remove(draft);
        }
    }

    internal void RemoveDraftsWithTicketKey(TicketKey ticketKey) =>
        RemoveDraftsWithTicketKeys(ticketKey.Yield());

    internal void RemoveDraftsWithTicketKeys(IEnumerable<TicketKey> ticketKeys)
    {
        lock (_draftCollectionLock)
        {
            // The matches are copied with ToList before any removal, so _drafts is not changed
            // while the query is still reading it. Keys with no draft are skipped.
            foreach (var draft in ticketKeys
                .Select(ticketKey => _drafts.FirstOrDefault(x => x.TicketKey == ticketKey))
                .Where(matchingDraft => matchingDraft != null)
                .ToList())
            {
                // The lock is already held here; C# locks are reentrant, so RemoveDraft's own lock
                // does not block.
                RemoveDraft(draft);
            }
        }
    }

    internal void AppendDraftsUntracked(IEnumerable<T> drafts)
    {
        lock (_draftCollectionLock)
        {
            // The adds and replacements in this loop run with tracking suspended. StartTracking
            // resumes it for later calls.
            _drafts.SuspendTracking();
            foreach (var draft in drafts)
            {
                AddOrUpdateDraft(draft);
            }

            _drafts.StartTracking();
        }
    }

    internal void AddOrUpdateDraft(T currentDraft)
    {
        CodeGuard.ArgumentNotNull(currentDraft, nameof(currentDraft));
        lock (_draftCollectionLock)
        {
            // A draft with the same TicketKey is replaced. For example, adding a new draft for key
            // K while an older one for K exists removes the older one first, so each key keeps a
            // single draft.
            if (_drafts.Contains(currentDraft) || _drafts.Any(x => x.TicketKey == currentDraft.TicketKey))
            {
                _drafts.Remove(_drafts.Single(x => x.TicketKey == currentDraft.TicketKey));
            }

            _drafts.Add(currentDraft);
        }
    }

    internal IChangeSet<T> GetChangeSet()
    {
        lock (_draftCollectionLock)
        {
            return _drafts.GetChangeSet();
        }
    }
}
