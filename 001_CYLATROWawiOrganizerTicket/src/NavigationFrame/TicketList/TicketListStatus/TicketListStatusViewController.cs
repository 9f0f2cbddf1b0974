/*
 * Shows a live list of running background jobs for the ticket list, driven by message-hub events
 * for customer recognition, process recognition and mailbox collection. Each event handler takes
 * _processingLock and decides which status item to add, replace or remove. AddStatusItem and
 * RemoveStatusItem then make the actual change to the shared ObservableCollection on the UI
 * thread, and the view model exposes that same collection to the view. Mailbox items are tracked
 * per input channel key, and a channel's started event must come before its Updated, Failed and
 * Ended events, because those look the key up by indexer. After each visible change
 * RunningProcessesChanged reports whether any item is left.
 */
using DevExpress.Mvvm;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatus
{
    public class TicketListStatusViewController : WawiContentControllerBase<TicketListStatusViewModel>
    {
        /// <summary>
        /// Shared with the view model, so every add or remove here shows in the view; it is only
        /// changed inside UI-thread actions.
        /// </summary>
        private readonly ObservableCollection<TicketListStatusItemViewModel> _currentlyActiveProcesses;
        /// <summary>
        /// Maps each mailbox input channel to the identifier of its current status item; a failed
        /// item keeps its mapping until HandleOpenExceptionExecuted removes it.
        /// </summary>
        private readonly Dictionary<EmailEingangskanalKey, Guid> _eingangskanalToStatusItemDictionary;
        /// <summary>
        /// Holds the identifiers the hub returns for the eight subscriptions made in the
        /// constructor.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptionGuids;
        private readonly IMessageHub _publisher;
        /// <summary>
        /// Taken by every event handler and by HandleOpenExceptionExecuted, so their
        /// read-then-change steps on the dictionary and collection do not interleave.
        /// </summary>
        private readonly object _processingLock;
        private readonly IMessageWindowService _messageWindowService;
        /// <summary>
        /// Fixed for the lifetime of the controller, so the started and ended handlers find the
        /// same recognition row again by identity.
        /// </summary>
        private readonly Guid _kundenerkennungStatusItemIdentifier;
        private readonly Guid _vorgangserkennungStatusItemIdentifier;
        /// <summary>
        /// Recomputed from the collection count after each add or remove; OnRunningProcessesChanged
        /// reports true while it is above zero.
        /// </summary>
        private int _numberOfActiveProcesses = 0;

        public TicketListStatusViewController(IMessageHub publisher, IMessageWindowService messageWindowService)
        {
            _publisher = publisher;
            _messageWindowService = messageWindowService;
            _processingLock = new object();
            _kundenerkennungStatusItemIdentifier = Guid.NewGuid();
            _vorgangserkennungStatusItemIdentifier = Guid.NewGuid();
            _messageBusSubscriptionGuids = new List<Guid>();
            _currentlyActiveProcesses = new ObservableCollection<TicketListStatusItemViewModel>();
            _eingangskanalToStatusItemDictionary = new Dictionary<EmailEingangskanalKey, Guid>();
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<KundenerkennungStarted>(HandleKundenerkennungStarted));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<KundenerkennungEnded>(HandleKundenerkennungStopped));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<VorgangserkennungStarted>(HandleVorgangserkennungStarted));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<VorgangserkennungEnded>(HandleVorgangserkennungStopped));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingStarted>(HandleInputChannelCollectingStarted));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingUpdated>(HandleInputChannelCollectingUpdated));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingFailed>(HandleInputChannelCollectingFailed));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingEnded>(HandleInputChannelCollectingEnded));
            // The view model gets the same collection instance, so it needs no updates of its own.
            ViewModel = new TicketListStatusViewModel(_currentlyActiveProcesses);
        }

        /// <summary>
        /// Raised with true while at least one status item is listed and false once the list is
        /// empty; changes made with skipVisibilityUpdate set do not raise it.
        /// </summary>
        internal event EventHandler<bool> RunningProcessesChanged;

        private void HandleVorgangserkennungStopped(VorgangserkennungEnded vorgangserkennungEnded)
        {
            lock (_processingLock)
            {
                // ToList takes a snapshot first, so the removals do not change the sequence being
                // enumerated; failed items with this identifier are left in place.
                _currentlyActiveProcesses.Where(statusItemViewModel => statusItemViewModel.Identifier == _vorgangserkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed).ToList().ForEach(statusItemViewModel =>
                {
                    RemoveStatusItem(statusItemViewModel);
                });
            }
        }

        private void HandleVorgangserkennungStarted(VorgangserkennungStarted vorgangserkennungStarted)
        {
            lock (_processingLock)
            {
                // Ignores the start while a non-failed item with this identifier is listed, so
                // repeated start events do not add duplicate rows.
                if (_currentlyActiveProcesses.Any(statusItemViewModel => statusItemViewModel.Identifier == _vorgangserkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed))
                {
                    return;
                }

                // Created with a null command and an indeterminate status; only the matching
                // stopped handler removes it.
                var newStatusItem = new TicketListStatusItemViewModel(null, _vorgangserkennungStatusItemIdentifier, Properties.Resources.Statusmeldung_VorgangserkennungLaeuft, TicketListStatusItemStatus.IndeterminateRunning);
                AddStatusItem(newStatusItem);
            }
        }

        /// <summary>
        /// Same rule as the process-recognition stop, keyed on
        /// _kundenerkennungStatusItemIdentifier.
        /// </summary>
        private void HandleKundenerkennungStopped(KundenerkennungEnded kundenerkennungEnded)
        {
            lock (_processingLock)
            {
                _currentlyActiveProcesses.Where(statusItemViewModel => statusItemViewModel.Identifier == _kundenerkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed).ToList().ForEach(statusItemViewModel =>
                {
                    RemoveStatusItem(statusItemViewModel);
                });
            }
        }

        private void HandleKundenerkennungStarted(KundenerkennungStarted kundenerkennungStarted)
        {
            lock (_processingLock)
            {
                // Same duplicate check as for process recognition, so at most one running
                // customer-recognition row is added per start.
                if (_currentlyActiveProcesses.Any(statusItemViewModel => statusItemViewModel.Identifier == _kundenerkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed))
                {
                    return;
                }

                var newStatusItem = new TicketListStatusItemViewModel(null, _kundenerkennungStatusItemIdentifier, Properties.Resources.Statusmeldung_KundenerkennungLaeuft, TicketListStatusItemStatus.IndeterminateRunning);
                AddStatusItem(newStatusItem);
            }
        }

        private void HandleInputChannelCollectingEnded(InputChannelCollectingEnded inputChannelCollectingEnded)
        {
            lock (_processingLock)
            {
                // The indexer throws KeyNotFoundException if no started event registered this
                // channel.
                var statusItemIdentifier = _eingangskanalToStatusItemDictionary[inputChannelCollectingEnded.EingangskanalKey];
                // Any unconvertable mail or any unpersisted ticket or message turns the row into a
                // failed item and shows a warning; only a clean run removes the row and its
                // mapping.
                if (inputChannelCollectingEnded.ResultingTickets.UnconvertableEmails.Any()
                    || inputChannelCollectingEnded.ResultingTickets.NotPersistedTickets.Any()
                    || inputChannelCollectingEnded.ResultingTickets.NotPersistedMessages.Any())
                {
                    HandleFailedMailsInInputChannelCollectingEnded(inputChannelCollectingEnded, statusItemIdentifier);
                }
                else
                {
                    RemoveInputChannelStatusItem(inputChannelCollectingEnded.EingangskanalKey);
                }
            }
        }

        /// <summary>
        /// Runs under the caller's lock. The failed replacement keeps the old identifier, so the
        /// channel mapping stays valid, and the warning lists at most five affected messages.
        /// </summary>
        private void HandleFailedMailsInInputChannelCollectingEnded(InputChannelCollectingEnded inputChannelCollectingEnded, Guid statusItemIdentifier)
        {
            var statusItemStatusText = Resources.TicketListe_MailSync_FehlerBeimPersistieren_Notification_Titel;
            // The first entry always wraps an UnconvertableMailsDetectedException, even when that
            // list is empty; the exceptions of unpersisted tickets and then of unpersisted
            // messages follow.
            var statusItemExceptions = new List<Exception> { new Exception(statusItemStatusText, new UnconvertableMailsDetectedException(inputChannelCollectingEnded.ResultingTickets.UnconvertableEmails)) };
            statusItemExceptions.AddRange(inputChannelCollectingEnded.ResultingTickets.NotPersistedTickets.Select(notPersistedTicket => notPersistedTicket.Exception));
            statusItemExceptions.AddRange(inputChannelCollectingEnded.ResultingTickets.NotPersistedMessages.Select(notPersistedMessage => notPersistedMessage.Exception));
            // Single throws unless exactly one listed item carries the channel's identifier.
            var statusItemOnEnd = _currentlyActiveProcesses.Single(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);
            var statusItemReplace = new TicketListStatusItemViewModel(statusItemOnEnd.OpenExceptionCommand, statusItemIdentifier, string.Format(CultureInfo.CurrentCulture, Resources.TicketListe_MailSync_Fehler, inputChannelCollectingEnded.PostfachName), statusItemStatusText, TicketListStatusItemStatus.Failed)
            {
                Exceptions = statusItemExceptions
            };
            // Skips the event because the add right after restores the count; otherwise listeners
            // would briefly get false when this was the only item.
            RemoveStatusItem(statusItemOnEnd, true);
            AddStatusItem(statusItemReplace);

            const int maxMessagesDetailsPrints = 5;
            var counter = 0;
            // Each unpersisted ticket must hold exactly one message; Single throws otherwise.
            var createOrUpdateMessagesOnEnd = inputChannelCollectingEnded.ResultingTickets.NotPersistedTickets.Select(notPersistedTicket => notPersistedTicket.Ticket.Messages.Single()).ToList();
            var createMessageOnEndTexts = new StringBuilder();
            // TakeWhile is evaluated lazily before each element, so it sees the counter raised in
            // the loop body and stops once five lines are written.
            foreach (var messageCreateOrUpdateErrorWhileFetch in createOrUpdateMessagesOnEnd.TakeWhile(message => counter != maxMessagesDetailsPrints))
            {
                createMessageOnEndTexts.AppendLine("- " + (messageCreateOrUpdateErrorWhileFetch.AbsenderAntwortkanal?.ResponseAddress ?? Resources.Ticketdetails_Nachrichtheader_AbsenderUnbekannt) + " / " + messageCreateOrUpdateErrorWhileFetch.SentDate.ToLongDateString() + " / " + messageCreateOrUpdateErrorWhileFetch.SubjectText);
                counter++;
            }

            var newCreateMessagesOnEnd = inputChannelCollectingEnded.ResultingTickets.NotPersistedMessages.Select(x => x.Message).ToList();
            // Goes on with the same counter, so both lists together print at most five lines; e.g.
            // 3 tickets and 4 messages give 3 ticket lines and 2 message lines.
            foreach (var messageCreateOrUpdateErrorWhileFetch in newCreateMessagesOnEnd.TakeWhile(message => counter != maxMessagesDetailsPrints))
            {
                createMessageOnEndTexts.AppendLine("- " + (messageCreateOrUpdateErrorWhileFetch.AbsenderAntwortkanalResponseAddress ?? Resources.Ticketdetails_Nachrichtheader_AbsenderUnbekannt) + " / " + messageCreateOrUpdateErrorWhileFetch.SentDate.ToLongDateString() + " / " + messageCreateOrUpdateErrorWhileFetch.SubjectText);
                counter++;
            }

            // Adds a line for the rest; with 3 + 4 failed messages, remainingMessagesCount is 7 -
            // 5 = 2.
            if (createOrUpdateMessagesOnEnd.Count + newCreateMessagesOnEnd.Count > maxMessagesDetailsPrints)
            {
                var remainingMessagesCount = createOrUpdateMessagesOnEnd.Count + newCreateMessagesOnEnd.Count - maxMessagesDetailsPrints;
                var remainingMessagesText = string.Format(CultureInfo.CurrentUICulture, Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Text_XWeitere, remainingMessagesCount);
                createMessageOnEndTexts.AppendLine("- " + remainingMessagesText);
            }

            // Failed messages, failed tickets and unconvertable mails; the second figure adds the
            // created and updated tickets to this count.
            var notCreatedEmailsCount = newCreateMessagesOnEnd.Count + createOrUpdateMessagesOnEnd.Count + inputChannelCollectingEnded.ResultingTickets.UnconvertableEmails.Count;
            var emailsWhereChangesWereNotApplied = notCreatedEmailsCount + inputChannelCollectingEnded.ResultingTickets.CreatedTickets.Count + inputChannelCollectingEnded.ResultingTickets.UpdatedTickets.Count;
            var exceptionThrowMessage = Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Titel;
            var exceptionThrowMessageDetail = string.Format(CultureInfo.CurrentCulture, Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Text, inputChannelCollectingEnded.PostfachName, createMessageOnEndTexts, notCreatedEmailsCount, emailsWhereChangesWereNotApplied);
            // The export command gets the whole result set, not only the listed lines.
            var exportNotCreatedMailsCommand = new ExportNotCreatedMailsCommand(inputChannelCollectingEnded.ResultingTickets);
            var buttons = new List<IDialogCommandViewModel>
            {
                new DialogCommandViewModel(Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Button_Exportieren, exportNotCreatedMailsCommand),
                DialogCommandViewModel.CloseCommand()
            };

            // Shown through the UI thread like all other visual changes in this controller.
            ExecuteAction.OnUIThread(() => _messageWindowService.ShowCustomMessage(exceptionThrowMessageDetail, exceptionThrowMessage, buttons, MessageBoxIcon.Warning));
        }

        /// <summary>
        /// Swaps whatever item the channel has for a failed one with the same identifier, so the
        /// mapping is kept and the row stays until it is dismissed.
        /// </summary>
        private void HandleInputChannelCollectingFailed(InputChannelCollectingFailed inputChannelCollectingFailed)
        {
            lock (_processingLock)
            {
                var statusItemIdentifier = _eingangskanalToStatusItemDictionary[inputChannelCollectingFailed.EingangskanalKey];
                // If the event carries no exception, the status text is null.
                var statusItemFailed = new TicketListStatusItemViewModel(new OpenExceptionCommand(this), statusItemIdentifier, string.Format(CultureInfo.CurrentCulture, Resources.TicketListe_MailSync_Fehler, inputChannelCollectingFailed.PostfachName), inputChannelCollectingFailed.Exception?.Message, TicketListStatusItemStatus.Failed)
                {
                    Exceptions = new List<Exception> { inputChannelCollectingFailed.Exception }
                };

                // SingleOrDefault allows the item to be missing; an existing item is removed
                // without the event, because the add that follows raises it.
                var statusItemOnFail = _currentlyActiveProcesses.SingleOrDefault(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);
                if (statusItemOnFail != null)
                {
                    RemoveStatusItem(statusItemOnFail, true);
                }

                AddStatusItem(statusItemFailed);
            }
        }

        private void HandleInputChannelCollectingUpdated(InputChannelCollectingUpdated inputChannelCollectingUpdated)
        {
            lock (_processingLock)
            {
                // Both the lookup and the assignment run inside the UI-thread action; Single
                // throws if the channel's item is not listed.
                ExecuteAction.OnUIThread(() => _currentlyActiveProcesses.Single(statusItemViewModel => statusItemViewModel.Identifier == _eingangskanalToStatusItemDictionary[inputChannelCollectingUpdated.EingangskanalKey]).CurrentStatusValue = inputChannelCollectingUpdated.NewValue);
            }
        }

        private void HandleInputChannelCollectingStarted(InputChannelCollectingStarted inputChannelCollectingStarted)
        {
            lock (_processingLock)
            {
                // A channel that is started again while still mapped first loses its old item and
                // mapping, because Dictionary.Add in AddInputChannelStatusItem throws on a
                // duplicate key; the event is skipped because the add right after raises it.
                if (_eingangskanalToStatusItemDictionary.ContainsKey(inputChannelCollectingStarted.EingangskanalKey))
                {
                    RemoveInputChannelStatusItem(inputChannelCollectingStarted.EingangskanalKey, true);
                }

                // Each run gets a fresh identifier, so a new row is never matched to the previous
                // one.
                var newStatusItem = new TicketListStatusItemViewModel(new OpenExceptionCommand(this), Guid.NewGuid(), string.Format(CultureInfo.CurrentCulture, Resources.TicketListe_MailSync_WirdAbgerufen, inputChannelCollectingStarted.PostfachName), TicketListStatusItemStatus.DeterminateRunning);
                AddInputChannelStatusItem(inputChannelCollectingStarted.EingangskanalKey, newStatusItem);
            }
        }

        private void AddInputChannelStatusItem(EmailEingangskanalKey inputChannelKey, TicketListStatusItemViewModel statusItem, bool skipVisibilityUpdate = false)
        {
            // Registers the mapping before the item is passed to the UI thread, so handlers that
            // run later under the lock already find the key.
            _eingangskanalToStatusItemDictionary.Add(inputChannelKey, statusItem.Identifier);
            AddStatusItem(statusItem, skipVisibilityUpdate);
        }

        /// <summary>
        /// Adds on the UI thread, refreshes the cached count from the collection and, unless
        /// skipped, raises RunningProcessesChanged.
        /// </summary>
        private void AddStatusItem(TicketListStatusItemViewModel statusItem, bool skipVisibilityUpdate = false)
        {
            ExecuteAction.OnUIThread(() =>
            {
                _currentlyActiveProcesses.Add(statusItem);
                _numberOfActiveProcesses = _currentlyActiveProcesses.Count;
                if (!skipVisibilityUpdate)
                {
                    OnRunningProcessesChanged();
                }
            });
        }

        private void RemoveInputChannelStatusItem(EmailEingangskanalKey inputChannelKey, bool skipVisibilityUpdate = false)
        {
            // Both lookups throw if the channel or its item is missing; the mapping is dropped
            // only after the removal has been passed to the UI thread.
            var statusItemIdentifier = _eingangskanalToStatusItemDictionary[inputChannelKey];
            var itemToRemove = _currentlyActiveProcesses.Single(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);
            RemoveStatusItem(itemToRemove, skipVisibilityUpdate);
            _eingangskanalToStatusItemDictionary.Remove(inputChannelKey);
        }

        private void RemoveStatusItem(TicketListStatusItemViewModel itemToRemove, bool skipVisibilityUpdate = false)
        {
            ExecuteAction.OnUIThread(() =>
            {
                _currentlyActiveProcesses.Remove(itemToRemove);
                _numberOfActiveProcesses = _currentlyActiveProcesses.Count;
                if (!skipVisibilityUpdate)
                {
                    OnRunningProcessesChanged();
                }
            });
        }

        protected virtual void OnRunningProcessesChanged()
        {
            // For example, after the last item is removed the count is 0 and listeners get false.
            RunningProcessesChanged?.Invoke(this, _numberOfActiveProcesses > 0);
        }

        /// <summary>
        /// Finds the channel whose mapped identifier matches the item, then removes the item and
        /// its mapping and raises the event; Single throws for items with no channel mapping, such
        /// as the two recognition rows.
        /// </summary>
        internal void HandleOpenExceptionExecuted(TicketListStatusItemViewModel itemToRemove)
        {
            lock (_processingLock)
            {
                var inputChannelId = _eingangskanalToStatusItemDictionary.Single(x => x.Value == itemToRemove.Identifier).Key;
                RemoveInputChannelStatusItem(inputChannelId);
            }
        }
    }
}
