/*
 * Holds an in-memory working copy of the ticket statuses that an editor changes and
 * StatusService.Save writes back. Initialize must run first. CreateNew, Delete and renames through
 * the Name setter change only these lists. The order of the working list becomes the stored sort
 * order. The deleted list holds only statuses that already had a stored key.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status
{
    public sealed class StatusNameValidationResult
    {
        internal StatusNameValidationResult(bool success) => Success = success;

        public bool Success { get; }
    }

    /// <summary>The editable list of ticket statuses: add, rename, delete, then save all at once.</summary>
    public sealed class StatusListAggregate
    {
        private readonly List<StatusAggregate> _statuses = new();
        /// <summary>
        /// Removed statuses that exist in the database and need a DELETE when saved.
        /// </summary>
        private readonly List<StatusAggregate> _deleted = new();

        public void Initialize()
        {
            // Clearing both lists discards unsaved edits, so calling Initialize again returns to
            // the stored state.
            _statuses.Clear();
            _deleted.Clear();
            _statuses.AddRange(StatusService.GetAll().Select(s => new StatusAggregate(s.Key, s.Name)));
        }

        public IEnumerable<IStatusAggregate> GetStatuses() => _statuses;

        public IStatusAggregate CreateNew()
        {
            var status = new StatusAggregate(new StatusKey(), string.Empty);
            _statuses.Add(status);
            return status;
        }

        /// <summary>
        /// OfType skips IStatusAggregate objects not made by this aggregate. Remove returns false
        /// for an item not in the list, so deleting twice adds nothing. A status that is still new
        /// just vanishes without a DELETE.
        /// </summary>
        public void Delete(List<IStatusAggregate> statuses)
        {
            foreach (var status in statuses.OfType<StatusAggregate>())
            {
                if (_statuses.Remove(status) && !status.StatusKey.IsNew())
                {
                    _deleted.Add(status);
                }
            }
        }

        /// <summary>True when a ticket or a mailbox still uses one of the statuses.</summary>
        public bool HasExistingRelations(List<IStatusAggregate> statuses, Ticket.TicketService ticketService) =>
            ticketService.IsAnyStatusInUse(new HashSet<StatusKey>(statuses.Select(s => s.StatusKey).Where(k => !k.IsNew())));

        /// <summary>A name must not be empty and no other status may have it (case ignored).</summary>
        public StatusNameValidationResult IsNameAllowed(IStatusAggregate status, string name) =>
            new(!string.IsNullOrWhiteSpace(name) &&
                !_statuses.Any(s => !ReferenceEquals(s, status) && string.Equals(s.Name?.Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase)));

        internal IReadOnlyList<StatusAggregate> Statuses => _statuses;

        internal IReadOnlyList<StatusAggregate> DeletedStatuses => _deleted;

        internal sealed class StatusAggregate : IStatusAggregate
        {
            public StatusAggregate(StatusKey key, string name)
            {
                StatusKey = key;
                Name = name;
            }

            public StatusKey StatusKey { get; }

            public string Name { get; set; }

            public bool CanRename() => true;

            public bool CanDelete() => true;
        }
    }
}
