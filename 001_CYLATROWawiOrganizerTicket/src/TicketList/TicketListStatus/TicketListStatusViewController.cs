/*
 * Keeps the ticket list's status bar in step with background work reported over the message hub:
 * customer recognition, process recognition and per-mailbox mail collection. Each handler takes
 * _eingangskanalDictionaryLock, decides which status item to add, replace or remove, and hands the
 * change to AddStatusItem or RemoveStatusItem, which run it on the UI thread against the
 * collection shared with the view model. Mail-collection items are tracked per inbound channel key
 * through a key-to-Guid dictionary, while the two recognition items use fixed Guids created per
 * controller. Updated and failed events index that dictionary directly, so a started event for the
 * same key must come first. RunningProcessesChanged reports whether any item remains.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Services.InboundCommunication;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;

/// <summary>
///     Der ViewController für die ViewModels der TicketListStatusView-Instanzen (untere Statusleiste in der Übersichtstabelle)
/// </summary>
public sealed class TicketListStatusViewController : WawiContentControllerBase<TicketListStatusViewModel>
{
    /// <summary>
    /// The same instance is handed to TicketListStatusViewModel; items are added and removed only
    /// inside the UI-thread actions of AddStatusItem and RemoveStatusItem.
    /// </summary>
    private readonly ObservableCollection<TicketListStatusItemViewModel> _activeProcesses;
    /// <summary>
    /// Maps an inbound mail channel to the Guid of its current status item; after a failure the
    /// mapping stays until HandleOpenExceptionExecuted or a new start for that channel removes it.
    /// </summary>
    private readonly ConcurrentDictionary<EmailEingangskanalKey, Guid> _eingangskanalToStatusItemDictionary;
    /// <summary>
    /// Serializes every handler and HandleOpenExceptionExecuted, so a check on the dictionary or
    /// collection and the change that follows it are not interleaved between them.
    /// </summary>
    private readonly object _eingangskanalDictionaryLock;
    private readonly List<Guid> _messageBusSubscriptionGuids;
    private readonly IMessageHub _publisher;
    private readonly IMessageWindowService _messageWindowService;
    /// <summary>
    /// These two Guids are fixed for the controller's lifetime, so the start handlers can detect an
    /// existing recognition item and the end handlers can find it again.
    /// </summary>
    private readonly Guid _kundenerkennungStatusItemIdentifier;
    private readonly Guid _vorgangserkennungStatusItemIdentifier;
    /// <summary>
    /// Cached count of _activeProcesses, refreshed after every add or remove and read by
    /// OnRunningProcessesChanged.
    /// </summary>
    private int _numberOfActiveProcesses;

    public TicketListStatusViewController(IMessageHub publisher, IMessageWindowService messageWindowService)
    {
        _publisher = publisher;
        _messageWindowService = messageWindowService;
        _eingangskanalDictionaryLock = new object();
        _kundenerkennungStatusItemIdentifier = Guid.NewGuid();
        _vorgangserkennungStatusItemIdentifier = Guid.NewGuid();
        _messageBusSubscriptionGuids = new List<Guid>();
        _activeProcesses = new ObservableCollection<TicketListStatusItemViewModel>();
        _eingangskanalToStatusItemDictionary = new ConcurrentDictionary<EmailEingangskanalKey, Guid>();
        // Each subscription token returned by the hub is kept in _messageBusSubscriptionGuids.
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<KundenerkennungStarted>(HandleKundenerkennungStarted));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<KundenerkennungEnded>(HandleKundenerkennungStopped));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<VorgangserkennungStarted>(HandleVorgangserkennungStarted));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<VorgangserkennungEnded>(HandleVorgangserkennungStopped));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingStarted>(HandleInputChannelCollectingStarted));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingUpdated>(HandleInputChannelCollectingUpdated));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingFailed>(HandleInputChannelCollectingFailed));
        _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingEnded>(HandleInputChannelCollectingEnded));

        // The view model receives the collection itself rather than a copy, so bindings see every
        // add and remove made here.
        ViewModel = new TicketListStatusViewModel(_activeProcesses);
    }

    /// <summary>
    /// The argument is true while at least one status item is shown and false once none remain.
    /// </summary>
    internal event EventHandler<bool>? RunningProcessesChanged;

    /// <summary>
    /// Removes the running process-recognition item; items marked Failed are left in place. ToList
    /// materializes the matches first, so the query is not enumerated while items are being
    /// removed.
    /// </summary>
    private void HandleVorgangserkennungStopped(VorgangserkennungEnded vorgangserkennungEnded)
    {
        lock (_eingangskanalDictionaryLock)
        {
            _activeProcesses
                .Where(statusItemViewModel => statusItemViewModel.Identifier == _vorgangserkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed)
                .ToList()
                .ForEach(statusItemViewModel => RemoveStatusItem(statusItemViewModel, false));
        }
    }

    /// <summary>
    /// Does nothing if a non-failed process-recognition item already exists, so repeated start
    /// events still show only one item.
    /// </summary>
    private void HandleVorgangserkennungStarted(VorgangserkennungStarted vorgangserkennungStarted)
    {
        lock (_eingangskanalDictionaryLock)
        {
            if (_activeProcesses.Any(statusItemViewModel => statusItemViewModel.Identifier == _vorgangserkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed))
            {
                return;
            }

            // No command is attached, so this item offers no exception view.
            var statusItemViewModel = new TicketListStatusItemViewModel(null, _vorgangserkennungStatusItemIdentifier, Resources.Statusmeldung_VorgangserkennungLaeuft, TicketListStatusItemStatus.IndeterminateRunning);
            AddStatusItem(statusItemViewModel);
        }
    }

    /// <summary>
    /// Counterpart of HandleVorgangserkennungStopped for the customer-recognition item, with the
    /// same Failed filter.
    /// </summary>
    private void HandleKundenerkennungStopped(KundenerkennungEnded kundenerkennungEnded)
    {
        lock (_eingangskanalDictionaryLock)
        {
            _activeProcesses
                .Where(statusItemViewModel => statusItemViewModel.Identifier == _kundenerkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed)
                .ToList()
                .ForEach(statusItemViewModel => RemoveStatusItem(statusItemViewModel, false));
        }
    }

    /// <summary>
    /// Like HandleVorgangserkennungStarted, a second start adds nothing while a non-failed
    /// customer-recognition item is shown.
    /// </summary>
    private void HandleKundenerkennungStarted(KundenerkennungStarted kundenerkennungStarted)
    {
        lock (_eingangskanalDictionaryLock)
        {
            if (_activeProcesses.Any(statusItemViewModel => statusItemViewModel.Identifier == _kundenerkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed))
            {
                return;
            }

            var statusItemViewModel = new TicketListStatusItemViewModel(null, _kundenerkennungStatusItemIdentifier, Resources.Statusmeldung_KundenerkennungLaeuft,
                TicketListStatusItemStatus.IndeterminateRunning);

            AddStatusItem(statusItemViewModel);
        }
    }

    /// <summary>
    /// Ignores channels that have no mapped item. If any mail could not be converted or persisted,
    /// the running item is replaced by a failed one and the mapping is kept; otherwise item and
    /// mapping are removed and RunningProcessesChanged fires.
    /// </summary>
    private void HandleInputChannelCollectingEnded(InputChannelCollectingEnded inputChannelCollectingEnded)
    {
        lock (_eingangskanalDictionaryLock)
        {
            if (!_eingangskanalToStatusItemDictionary.ContainsKey(inputChannelCollectingEnded.EingangskanalKey))
            {
                return;
            }

            var statusItemIdentifier = _eingangskanalToStatusItemDictionary[inputChannelCollectingEnded.EingangskanalKey];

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
    /// Turns a partly failed collection run into a failed status item carrying all errors, then
    /// shows a warning dialog listing up to five affected messages plus the failure counts.
    /// </summary>
    private void HandleFailedMailsInInputChannelCollectingEnded(InputChannelCollectingEnded inputChannelCollectingEnded, Guid statusItemIdentifier)
    {
        // Shared cap for both listing loops below, not per list.
        const int maxMessagesToShow = 5;

        var messageTitle = Resources.TicketListe_MailSync_FehlerBeimPersistieren_Notification_Titel;
        // The wrapper around the unconvertable mails is always the first entry, followed by one
        // error per not-persisted ticket and one per not-persisted message.
        var exceptions = new List<Exception> { new(messageTitle, new UnconvertableMailsDetectedException(inputChannelCollectingEnded.ResultingTickets.UnconvertableEmails)) };
        exceptions.AddRange(inputChannelCollectingEnded.ResultingTickets.NotPersistedTickets.Select(notPersistedTicket => notPersistedTicket.Error));
        exceptions.AddRange(inputChannelCollectingEnded.ResultingTickets.NotPersistedMessages.Select(notPersistedMessage => notPersistedMessage.Error));

        // Single requires exactly one item with this identifier in the collection.
        var notFinishedStatusItemViewModel = _activeProcesses.Single(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);

        // Reuses the running item's command and identifier, so the dictionary mapping now points
        // to the failed replacement.
        var failedStatusItemViewModel = new TicketListStatusItemViewModel(notFinishedStatusItemViewModel.OpenExceptionCommand, statusItemIdentifier,
            string.Format(CultureInfo.CurrentCulture, Resources.TicketListe_MailSync_Fehler, inputChannelCollectingEnded.PostfachName), messageTitle, TicketListStatusItemStatus.Failed)
        {
            Exceptions = exceptions
        };

        // Removal skips the visibility event; the following add raises it once with the new count.
        RemoveStatusItem(notFinishedStatusItemViewModel, true);
        AddStatusItem(failedStatusItemViewModel);

        var counter = 0;
        // Each not-persisted ticket must hold exactly one message, otherwise Single throws.
        var notPersistedTicketMessages = inputChannelCollectingEnded.ResultingTickets.NotPersistedTickets
            .Select(notPersistedTicket => notPersistedTicket.Ticket.Messages.Single()).ToList();
        var reportText = new StringBuilder();

        // TakeWhile checks the shared counter before each element, so both loops together emit at
        // most five lines. Example: 3 ticket messages and 4 loose messages give 3 lines here and 2
        // in the next loop, leaving the counter at 5.
        foreach (var message in notPersistedTicketMessages.TakeWhile(message => counter is not maxMessagesToShow))
        {
            reportText.AppendLine($"- {message.AbsenderAntwortkanal?.ResponseAddress ?? Resources.Ticketdetails_Nachrichtheader_AbsenderUnbekannt} / {message.SentDate.ToLongDateString()} / {message.SubjectText}");
            counter++;
        }

        var unsuccessfullyPersistedMessages = inputChannelCollectingEnded.ResultingTickets.NotPersistedMessages.Select(x => x.Message).ToList();

        foreach (var message in unsuccessfullyPersistedMessages.TakeWhile(message => counter is not maxMessagesToShow))
        {
            reportText.AppendLine($"- {message.AbsenderAntwortkanalResponseAddress ?? Resources.Ticketdetails_Nachrichtheader_AbsenderUnbekannt} / {message.SentDate.ToLongDateString()} / {message.SubjectText}");
            counter++;
        }

        // Continuing the example, 7 failures exceed 5, so one extra line reports the remaining 2.
        if (notPersistedTicketMessages.Count + unsuccessfullyPersistedMessages.Count > maxMessagesToShow)
        {
            var remainingItemDescription = string.Format(CultureInfo.CurrentUICulture, Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Text_XWeitere,
                notPersistedTicketMessages.Count + unsuccessfullyPersistedMessages.Count - maxMessagesToShow);
            reportText.AppendLine($"- {remainingItemDescription}");
        }

        // Example: 1 unpersisted message, 3 unpersisted tickets and 2 unconvertable mails give 6
        // failed; with 10 created and 4 updated tickets the total is 20.
        var failedCount = unsuccessfullyPersistedMessages.Count + notPersistedTicketMessages.Count + inputChannelCollectingEnded.ResultingTickets.UnconvertableEmails.Count;
        var totalCount = failedCount + inputChannelCollectingEnded.ResultingTickets.CreatedTickets.Count + inputChannelCollectingEnded.ResultingTickets.UpdatedTickets.Count;

        var caption = Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Titel;
        var messageBoxText = string.Format(CultureInfo.CurrentCulture, Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Text, inputChannelCollectingEnded.PostfachName, reportText, failedCount,
            totalCount);

        // The export button receives the whole ResultingTickets, not just the entries listed in
        // the dialog.
        var exportCommand = new ExportNotCreatedMailsCommand(inputChannelCollectingEnded.ResultingTickets);

        var buttons = new List<IDialogCommandViewModel>
        {
            new DialogCommandViewModel(Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Button_Exportieren, exportCommand),
            DialogCommandViewModel.CloseCommand(null)
        };

        // Problem: Das MessageWindowService benutzt als SynchruonizationContext den des Main-Threads.
        // Wenn ein WawiMessageBox geöffnet wird, wird sie deswegen auf dem Main-Thread geöffnet, es
        // erscheint allerdings nach dem Auslösen eines weiterem Ereignisses (Events wie
        // InputChannelCollectingUpdated, etc... auf dem Main-Thread in der Queue) die angezeigte Message
        // frieren ein.
        // Grund: Das Dialog-Interface nutzt für Close-Anfragen ein InvokeAsync, woraufhin auf die
        // angezeigte Message bis zur Bearbeitung der Invoke-Anfrage gewartet werden muss.
        // Zudem geht das Behaviour nur durch, wenn mehrere Eingangskanäle gleichzeitig synchronisiert
        // werden, da sonst auf genügend Messages gewartet wird bis das Problem eintritt.
        // Dieser Workaround löst die ViewTabButton-Problem, allerdings nicht die Unterschwellig Problematik
        ExecuteAction.OnUIThread(() => _messageWindowService.ShowCustomMessage(messageBoxText, caption, buttons, MessageBoxIcon.Warning));
    }

    /// <summary>
    /// Replaces the channel's item, running or failed, with a failed item holding the reported
    /// exception; the channel must already be mapped, or the indexer throws. The mapping is kept so
    /// HandleOpenExceptionExecuted can remove the item later.
    /// </summary>
    private void HandleInputChannelCollectingFailed(InputChannelCollectingFailed inputChannelCollectingFailed)
    {
        lock (_eingangskanalDictionaryLock)
        {
            var statusItemIdentifier = _eingangskanalToStatusItemDictionary[inputChannelCollectingFailed.EingangskanalKey];
            // The detail text uses the exception's message, which is null when no exception was
            // reported.
            var statusItemViewModel = new TicketListStatusItemViewModel(new OpenExceptionCommand(this), statusItemIdentifier,
                string.Format(CultureInfo.CurrentCulture, Resources.TicketListe_MailSync_Fehler, inputChannelCollectingFailed.PostfachName),
                inputChannelCollectingFailed.Exception?.Message, TicketListStatusItemStatus.Failed)
            {
                Exceptions = new List<Exception>
                {
                    inputChannelCollectingFailed.Exception
                }
            };

            // The old item is removed silently so that only the following add raises the
            // visibility event.
            var existingStatusItemVm = _activeProcesses.SingleOrDefault(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);
            if (existingStatusItemVm is not null)
            {
                RemoveStatusItem(existingStatusItemVm, true);
            }
            AddStatusItem(statusItemViewModel);
        }
    }

    private void HandleInputChannelCollectingUpdated(InputChannelCollectingUpdated inputChannelCollectingUpdated)
    {
        lock (_eingangskanalDictionaryLock)
        {
            // Progress only changes a property of the mapped item, so the collection and
            // RunningProcessesChanged are untouched; the lookup and the assignment both happen
            // inside the UI-thread action.
            ExecuteAction.OnUIThread(() => _activeProcesses.Single(statusItemViewModel => statusItemViewModel.Identifier == _eingangskanalToStatusItemDictionary[inputChannelCollectingUpdated.EingangskanalKey]).CurrentStatusValue = inputChannelCollectingUpdated.NewValue);
        }
    }

    /// <summary>
    /// A restart for a channel that still has an item, such as a failed one, first removes it
    /// without an event; the new running item then gets a fresh Guid and raises the visibility
    /// event.
    /// </summary>
    private void HandleInputChannelCollectingStarted(InputChannelCollectingStarted inputChannelCollectingStarted)
    {
        lock (_eingangskanalDictionaryLock)
        {
            if (_eingangskanalToStatusItemDictionary.ContainsKey(inputChannelCollectingStarted.EingangskanalKey))
            {
                RemoveInputChannelStatusItem(inputChannelCollectingStarted.EingangskanalKey, true);
            }

            const TicketListStatusItemStatus status = TicketListStatusItemStatus.DeterminateRunning;
            var itemIdentifier = Guid.NewGuid();
            var infoText = string.Format(CultureInfo.CurrentCulture, Resources.TicketListe_MailSync_WirdAbgerufen, inputChannelCollectingStarted.PostfachName);
            var statusItemViewModel = new TicketListStatusItemViewModel(new OpenExceptionCommand(this), itemIdentifier, infoText, status);
            AddInputChannelStatusItem(inputChannelCollectingStarted.EingangskanalKey, statusItemViewModel);
        }
    }

    /// <summary>
    /// Shows the item only if this call mapped the key; if the key is already mapped, nothing is
    /// added.
    /// </summary>
    private void AddInputChannelStatusItem(EmailEingangskanalKey inputChannelKey, TicketListStatusItemViewModel statusItem, bool skipVisibilityUpdate = false)
    {
        if (_eingangskanalToStatusItemDictionary.TryAdd(inputChannelKey, statusItem.Identifier))
        {
            AddStatusItem(statusItem, skipVisibilityUpdate);
        }
    }

    /// <summary>
    /// The collection bound to the view is changed only through ExecuteAction.OnUIThread; the count
    /// is refreshed right after the add.
    /// </summary>
    private void AddStatusItem(TicketListStatusItemViewModel statusItem, bool skipVisibilityUpdate = false) => ExecuteAction.OnUIThread(() =>
    {
        _activeProcesses.Add(statusItem);
        _numberOfActiveProcesses = _activeProcesses.Count;

        if (!skipVisibilityUpdate)
        {
            OnRunningProcessesChanged();
        }
    });

    /// <summary>
    /// Finds the item before dropping the mapping, and removes it only if this call removed the
    /// mapping. Keys without a mapping are ignored.
    /// </summary>
    private void RemoveInputChannelStatusItem(EmailEingangskanalKey inputChannelKey, bool skipVisibilityUpdate = false)
    {
        if (_eingangskanalToStatusItemDictionary.TryGetValue(inputChannelKey, out var statusItemIdentifier))
        {
            var statusItemViewModel = _activeProcesses.Single(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);

            if (_eingangskanalToStatusItemDictionary.TryRemove(inputChannelKey, out _))
            {
                RemoveStatusItem(statusItemViewModel, skipVisibilityUpdate);
            }
        }
    }

    /// <summary>
    /// Remove's result is discarded; if the item is already gone only the count is refreshed.
    /// </summary>
    private void RemoveStatusItem(TicketListStatusItemViewModel itemToRemove, bool skipVisibilityUpdate = false) => ExecuteAction.OnUIThread(() =>
    {
        _ = _activeProcesses.Remove(itemToRemove);
        _numberOfActiveProcesses = _activeProcesses.Count;

        if (!skipVisibilityUpdate)
        {
            OnRunningProcessesChanged();
        }
    });

    internal void OnRunningProcessesChanged() => RunningProcessesChanged?.Invoke(this, _numberOfActiveProcesses > 0);

    /// <summary>
    /// Reverse lookup from the item's Guid to its channel. Exactly one mapping must hold that Guid,
    /// so only mail-collection items can be passed here. The removal raises
    /// RunningProcessesChanged.
    /// </summary>
    internal void HandleOpenExceptionExecuted(TicketListStatusItemViewModel itemToRemove)
    {
        lock (_eingangskanalDictionaryLock)
        {
            var inputChannelKey = _eingangskanalToStatusItemDictionary.Single(x => x.Value == itemToRemove.Identifier).Key;
            RemoveInputChannelStatusItem(inputChannelKey);
        };
    }
}
