/*
 * Tracks background ticket-system work (customer recognition, process recognition and mail
 * collection per input channel) and mirrors it as status items in an observable collection shared
 * with TicketListStatusViewModel. The message hub subscriptions made in the constructor drive
 * everything. Each Started message adds a running item under a fresh Guid, and Updated messages
 * set its progress value. Ended or Failed messages either remove the item or swap it for a failed
 * item that carries Guid.Empty and the exceptions. Every Add and Remove on the collection runs
 * inside ExecuteAction.OnUIThread, and a count of active items feeds the RunningProcessesChanged
 * event, while the channel Started, Failed and Ended handlers share one lock around the
 * channel-to-item dictionary.
 */
using Easy.MessageHub;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using TicketDomain = CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatusView
{
    public class TicketListStatusViewController : CYLATRO.Wawi.Contracts.Mvcvm.Controller.WawiContentControllerBase<TicketListStatusViewModel>
    {
        /// <summary>
        /// The constructor hands this instance to the view model, so every change made here shows
        /// up in the bound view; all Add and Remove calls on it sit inside
        /// ExecuteAction.OnUIThread.
        /// </summary>
        private readonly ObservableCollection<TicketListStatusItemViewModel> _currentlyActiveProcesses;

        /// <summary>
        /// Identifier of the item added by the latest KundenerkennungStarted, and Guid.Empty until
        /// the first start. Each start overwrites it, so KundenerkennungEnded can only find the
        /// item from the newest start.
        /// </summary>
        private Guid _kundenerkennungStatusItemIdentifier;
        /// <summary>
        /// Maps an input channel to the identifier of its running collection item. An entry lives
        /// from InputChannelCollectingStarted until the matching Failed or Ended message, and while
        /// it exists a second Started for that channel is ignored.
        /// </summary>
        private readonly Dictionary<CYLATRO.Data.Contracts.Keys.Ticketsystem.EmailEingangskanalKey, Guid> _eingangskanalToStatusItemDictionary;
        private Guid _vorgangserkennungStatusItemIdentifier;
        /// <summary>
        /// Subscription tokens returned by the message hub, one per subscribed message type.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptionGuids;
        private readonly IMessageHub _publisher;
        /// <summary>
        /// Counts items treated as active. Each Started handler that adds an item raises it, and
        /// only RemoveStatusItem lowers it. Running items swapped for failed ones are not removed
        /// through RemoveStatusItem, so failed items stay counted until
        /// InputChannelCollectingStarted clears them.
        /// </summary>
        private int _numberOfActiveProcesses;
        /// <summary>
        /// Guards _eingangskanalToStatusItemDictionary in the channel Started, Failed and Ended
        /// handlers.
        /// </summary>
        private readonly object _newInputChannelStartedLock;
        private readonly IMessageWindowService _messageWindowService;

        /// <summary>
        /// Raised with true while the active count is above zero and false once it reaches zero;
        /// see OnRunningProcessesChanged.
        /// </summary>
        internal event EventHandler<bool> RunningProcessesChanged;

        /// <summary>initializes the new instance of the <see cref="TicketListStatusViewController" /> class.</summary>
        /// <param name="publisher">a messsage hub</param>
        public TicketListStatusViewController(IMessageHub publisher, IMessageWindowService messageWindowService)
        {
            _publisher = publisher;
            _messageWindowService = messageWindowService;
            _newInputChannelStartedLock = new object();

            _kundenerkennungStatusItemIdentifier = Guid.Empty;
            _vorgangserkennungStatusItemIdentifier = Guid.Empty;
            _messageBusSubscriptionGuids = new List<Guid>();

            _currentlyActiveProcesses = new ObservableCollection<TicketListStatusItemViewModel>();
            _eingangskanalToStatusItemDictionary = new Dictionary<CYLATRO.Data.Contracts.Keys.Ticketsystem.EmailEingangskanalKey, Guid>();

            // Eight subscriptions, one per status message type; each returned token goes into
            // _messageBusSubscriptionGuids.
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<Core.Domain.KundenerkennungStarted>(HandleKundenerkennungStarted));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<Core.Domain.KundenerkennungEnded>(HandleKundenerkennungStopped));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<VorgangserkennungStarted>(HandleVorgangserkennungStarted));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<VorgangserkennungEnded>(HandleVorgangserkennungStopped));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingStarted>(HandleInputChannelCollectingStarted));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingUpdated>(HandleInputChannelCollectingUpdated));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingFailed>(HandleInputChannelCollectingFailed));
            _messageBusSubscriptionGuids.Add(_publisher.Subscribe<InputChannelCollectingEnded>(HandleInputChannelCollectingEnded));

            // The view model receives the same collection reference, so it needs no further
            // updates from this controller.
            ViewModel = new TicketListStatusViewModel(_currentlyActiveProcesses);
        }

        /// <summary>
        /// Removes the process-recognition item created by the latest start. The Failed filter
        /// matters because failed items carry Guid.Empty, which is also this identifier's value
        /// before any start, so without it an early Ended message would remove failed mail-sync
        /// entries. ToList finishes the enumeration before RemoveStatusItem changes the collection.
        /// </summary>
        private void HandleVorgangserkennungStopped(VorgangserkennungEnded vorgangserkennungEnded)
        {
            _currentlyActiveProcesses
               .Where(statusItemViewModel => statusItemViewModel.Identifier == _vorgangserkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed).ToList()
               .ForEach(statusItemViewModel =>
                        {
                            RemoveStatusItem(statusItemViewModel);
                        });
        }

        /// <summary>
        /// The whole body runs on the UI thread, so the new identifier, the added item and the
        /// count change together; the item has no exception command and shows indeterminate
        /// progress.
        /// </summary>
        private void HandleVorgangserkennungStarted(VorgangserkennungStarted vorgangserkennungStarted)
        {
            ExecuteAction.OnUIThread(() =>
                                     {
                                         // Replaces any earlier identifier, so only the item from
                                         // this latest start can be removed by the matching Ended
                                         // message.
                                         _vorgangserkennungStatusItemIdentifier = Guid.NewGuid();
                                         _currentlyActiveProcesses.Add(new TicketListStatusItemViewModel(null,
                                                                                                         _vorgangserkennungStatusItemIdentifier,
                                                                                                         Resources.Statusmeldung_VorgangserkennungLaeuft,
                                                                                                         TicketListStatusItemStatus.IndeterminateRunning));

                                         _numberOfActiveProcesses++;
                                         OnRunningProcessesChanged();
                                     });
        }

        /// <summary>
        /// Same removal as HandleVorgangserkennungStopped for the customer-recognition item; the
        /// Failed filter again keeps failed entries with Guid.Empty out of reach while the
        /// identifier is still empty.
        /// </summary>
        private void HandleKundenerkennungStopped(KundenerkennungEnded kundenerkennungEnded)
        {
            _currentlyActiveProcesses
               .Where(statusItemViewModel => statusItemViewModel.Identifier == _kundenerkennungStatusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed).ToList()
               .ForEach(statusItemViewModel =>
                        {
                            RemoveStatusItem(statusItemViewModel);
                        });
        }

        /// <summary>
        /// Mirror of HandleVorgangserkennungStarted for customer recognition, with its own
        /// identifier field and status text.
        /// </summary>
        private void HandleKundenerkennungStarted(KundenerkennungStarted kundenerkennungStarted)
        {
            ExecuteAction.OnUIThread(() =>
                                     {
                                         _kundenerkennungStatusItemIdentifier = Guid.NewGuid();
                                         _currentlyActiveProcesses.Add(new TicketListStatusItemViewModel(null,
                                                                                                         _kundenerkennungStatusItemIdentifier,
                                                                                                         Resources.Statusmeldung_KundenerkennungLaeuft,
                                                                                                         TicketListStatusItemStatus.IndeterminateRunning));

                                         _numberOfActiveProcesses++;
                                         OnRunningProcessesChanged();
                                     });
        }

        /// <summary>
        /// Finishes a channel's collection run under the channel lock. If there are no
        /// unconvertable emails and no unpersisted tickets or messages, it only removes the running
        /// item. Otherwise it replaces that item with a failed one holding the collected
        /// exceptions, and it shows a warning box that lists up to five affected messages and
        /// offers an export command.
        /// </summary>
        private void HandleInputChannelCollectingEnded(InputChannelCollectingEnded inputChannelCollectingEnded)
        {
            lock (_newInputChannelStartedLock)
            {
                // A channel with no dictionary entry yields Guid.Empty, which only failed items
                // carry, so in the success branch the Failed filter makes it match nothing.
                var statusItemIdentifier = _eingangskanalToStatusItemDictionary.ContainsKey(inputChannelCollectingEnded.EingangskanalKey) 
                                               ? _eingangskanalToStatusItemDictionary[inputChannelCollectingEnded.EingangskanalKey]
                                               : Guid.Empty;
                // Any one of these three lists being non-empty counts as a partial failure.
                if (inputChannelCollectingEnded.ResultingTickets.UnconvertableEmails.Any() ||
                    inputChannelCollectingEnded.ResultingTickets.NotPersistedTickets.Any() ||
                    inputChannelCollectingEnded.ResultingTickets.NotPersistedMessages.Any())
                {
                    var itemText = Resources.TicketListe_MailSync_FehlerBeimPersistieren_Notification_Titel;
                    // The first exception wraps the unconvertable mails in an
                    // UnconvertableMailsDetectedException and is added whether or not that list
                    // has entries. The exceptions of each unpersisted ticket and message follow
                    // it.
                    var exceptions = new List<Exception> { new Exception(itemText, new UnconvertableMailsDetectedException(inputChannelCollectingEnded.ResultingTickets.UnconvertableEmails)) };
                    exceptions.AddRange(inputChannelCollectingEnded.ResultingTickets.NotPersistedTickets.Select(x => x.Exception));
                    exceptions.AddRange(inputChannelCollectingEnded.ResultingTickets.NotPersistedMessages.Select(x => x.Exception));

                    // The key is dropped before the UI work is queued, so a new Started for this
                    // channel is accepted from here on.
                    _eingangskanalToStatusItemDictionary.Remove(inputChannelCollectingEnded.EingangskanalKey);
                    ExecuteAction.OnUIThread(() =>
                                             {
                                                 // Expects exactly one item with the looked-up
                                                 // identifier; Single throws if there is none or more
                                                 // than one.
                                                 var itemToUpdate = _currentlyActiveProcesses.Single(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);
                                                 // The failed entry replaces the running one instead
                                                 // of being edited in place; it keeps the exception
                                                 // command but takes the empty identifier, so the next
                                                 // Started message can find and clear it.
                                                 _currentlyActiveProcesses.Remove(itemToUpdate);
                                                 // itemText, the notification title, serves both as
                                                 // the failed item's detail line and as the message
                                                 // of the first exception.
                                                 _currentlyActiveProcesses.Add(new TicketListStatusItemViewModel(itemToUpdate.OpenExceptionCommand,
                                                                                                                 Guid.Empty,
                                                                                                                 string.Format(Resources.TicketListe_MailSync_Fehler, inputChannelCollectingEnded.PostfachName),
                                                                                                                 itemText,
                                                                                                                 TicketListStatusItemStatus.Failed)
                                                                               {
                                                                                   Exceptions = exceptions
                                                                               });
                                             });

                    // Both loops share counter, and TakeWhile reads it lazily before each element,
                    // so at most five lines are written in total. Example: with 3 unpersisted
                    // tickets and 4 unpersisted messages, all 3 tickets are listed, then 2
                    // messages until counter reaches 5, and the check below reports 7 - 5 = 2
                    // more.
                    int counter = 0;
                    var maximaleAnzahlEintraege = 5;
                    // Single means each unpersisted ticket must hold exactly one message.
                    var noTicketMessages = inputChannelCollectingEnded.ResultingTickets.NotPersistedTickets.Select(x => x.Ticket.Messages.Single()).ToList();
                    var noMessageMessages = inputChannelCollectingEnded.ResultingTickets.NotPersistedMessages.Select(x => x.Message).ToList();
                    var stringToShow = new StringBuilder();
                    foreach (TicketDomain.Message message in noTicketMessages.TakeWhile(message => counter != maximaleAnzahlEintraege))
                    {
                        // Each line reads sender response address (or the unknown-sender text when
                        // the reply channel is null), then the long date, then the subject.
                        stringToShow.AppendLine("- " + (message.AbsenderAntwortkanal?.ResponseAddress ?? Resources.Ticketdetails_Nachrichtheader_AbsenderUnbekannt) + " / " + message.SentDate.ToLongDateString() +
                                               " / " + message.SubjectText);
                        counter++;
                    }

                    foreach (TicketDomain.Message message in noMessageMessages.TakeWhile(message => counter != maximaleAnzahlEintraege))
                    {
                        stringToShow.AppendLine("- " + (message.AbsenderAntwortkanal?.ResponseAddress ?? Resources.Ticketdetails_Nachrichtheader_AbsenderUnbekannt) + " / " + message.SentDate.ToLongDateString() +
                                               " / " + message.SubjectText);
                        counter++;
                    }

                    if (noTicketMessages.Count + noMessageMessages.Count > maximaleAnzahlEintraege)
                    {
                        stringToShow.AppendLine("- " + string.Format(Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Text_XWeitere, noTicketMessages.Count + noMessageMessages.Count - maximaleAnzahlEintraege));
                    }

                    // badCount counts every mail that did not make it, including unconvertable
                    // ones that are not listed above; bestCount adds created and updated tickets.
                    // Example: 4 + 3 + 1 = 8 bad, and with 10 created and 2 updated that gives 20
                    // in total.
                    var badCount = noMessageMessages.Count + noTicketMessages.Count + inputChannelCollectingEnded.ResultingTickets.UnconvertableEmails.Count;
                    var bestCount = badCount + inputChannelCollectingEnded.ResultingTickets.CreatedTickets.Count + inputChannelCollectingEnded.ResultingTickets.UpdatedTickets.Count;

                    var caption = Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Titel;
                    // The mailbox name, the listing, badCount and bestCount are passed as format
                    // arguments 0 to 3.
                    var text = string.Format(Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Text, inputChannelCollectingEnded.PostfachName, stringToShow, badCount, bestCount);
                    // The command gets the full ResultingTickets, not just the five listed
                    // messages.
                    var exportNotCreatedMailsCommand = new ExportNotCreatedMailsCommand(inputChannelCollectingEnded.ResultingTickets);

                    ExecuteAction.OnUIThread(() =>
                                             {
                                                 // The dialog offers two buttons: export, and close.
                                                 IList<IDialogCommandViewModel> commands = new List<IDialogCommandViewModel>
                                                                                           {
                                                                                               new DialogCommandViewModel(Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Button_Exportieren, exportNotCreatedMailsCommand),
                                                                                               DialogCommandViewModel.CloseCommand(null, true)
                                                                                           };
                                                 _messageWindowService.ShowCustomMessage(text, caption, commands, MessageBoxIcon.Warning);
                                             });
                }
                else
                {
                    // On the success path the key is freed and the running item is removed through
                    // RemoveStatusItem, which lowers the active count and raises
                    // RunningProcessesChanged.
                    _eingangskanalToStatusItemDictionary.Remove(inputChannelCollectingEnded.EingangskanalKey);

                    _currentlyActiveProcesses
                       .Where(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier && statusItemViewModel.Status != TicketListStatusItemStatus.Failed).ToList()
                       .ForEach(statusItemViewModel => { RemoveStatusItem(statusItemViewModel); });
                }
            }
        }

        /// <summary>
        /// Removes one item on the UI thread and lowers the active count; a null item is ignored.
        /// InputChannelCollectingStarted passes skipVisibilityUpdate as true while clearing failed
        /// items, then raises the event once itself after adding its new item.
        /// </summary>
        internal void RemoveStatusItem(TicketListStatusItemViewModel itemToRemove, bool skipVisibilityUpdate = false)
        {
            ExecuteAction.OnUIThread(() =>
                                     {
                                         if (itemToRemove != null)
                                         {
                                             _currentlyActiveProcesses.Remove(itemToRemove);
                                             // The count is lowered whatever Remove returns, so
                                             // callers pass items taken from the collection
                                             // itself.
                                             _numberOfActiveProcesses--;
                                             if (!skipVisibilityUpdate)
                                             {
                                                 OnRunningProcessesChanged();
                                             }
                                         }
                                     });
        }

        /// <summary>
        /// Handles a collection run that aborted with an exception. Under the channel lock it frees
        /// the channel key and swaps the running item for a failed one that shows the exception
        /// message and carries that single exception.
        /// </summary>
        private void HandleInputChannelCollectingFailed(InputChannelCollectingFailed inputChannelCollectingFailed)
        {
            lock (_newInputChannelStartedLock)
            {
                var statusItemIdentifier = _eingangskanalToStatusItemDictionary.ContainsKey(inputChannelCollectingFailed.EingangskanalKey)
                                               ? _eingangskanalToStatusItemDictionary[inputChannelCollectingFailed.EingangskanalKey]
                                               : Guid.Empty;
                _eingangskanalToStatusItemDictionary.Remove(inputChannelCollectingFailed.EingangskanalKey);
                // Looked up before the UI action is queued; exactly one item must carry the
                // identifier, or Single throws here while the lock is held.
                var itemToUpdate = _currentlyActiveProcesses.Single(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);

                ExecuteAction.OnUIThread(() =>
                                         {
                                             _currentlyActiveProcesses.Remove(itemToUpdate);
                                             // As in HandleInputChannelCollectingEnded, the failed
                                             // item keeps the running item's exception command,
                                             // takes Guid.Empty as its identifier, and leaves the
                                             // active count unchanged.
                                             _currentlyActiveProcesses.Add(new TicketListStatusItemViewModel(itemToUpdate.OpenExceptionCommand,
                                                                                                             Guid.Empty,
                                                                                                             string.Format(Resources.TicketListe_MailSync_Fehler, inputChannelCollectingFailed.PostfachName),
                                                                                                             inputChannelCollectingFailed.Exception?.Message,
                                                                                                             TicketListStatusItemStatus.Failed)
                                                                           {
                                                                               Exceptions = new List<Exception> { inputChannelCollectingFailed.Exception }
                                                                           });
                                         });
            }
        }

        /// <summary>
        /// Progress update for a running channel: sets CurrentStatusValue on the first item with
        /// the channel's identifier, and does nothing if no item has it.
        /// </summary>
        private void HandleInputChannelCollectingUpdated(InputChannelCollectingUpdated inputChannelCollectingUpdated)
        {
            var statusItemIdentifier = _eingangskanalToStatusItemDictionary.ContainsKey(inputChannelCollectingUpdated.EingangskanalKey) 
                                           ? _eingangskanalToStatusItemDictionary[inputChannelCollectingUpdated.EingangskanalKey]
                                           : Guid.Empty;
            ExecuteAction.OnUIThread(() =>
                                     {
                                         var statusItem = _currentlyActiveProcesses.FirstOrDefault(statusItemViewModel => statusItemViewModel.Identifier == statusItemIdentifier);
                                         if (statusItem != null)
                                         {
                                             statusItem.CurrentStatusValue = inputChannelCollectingUpdated.NewValue;
                                         }
                                     });
        }

        /// <summary>
        /// Starts tracking a channel's collection run; a Started for a channel that is still
        /// tracked is ignored.
        /// </summary>
        private void HandleInputChannelCollectingStarted(InputChannelCollectingStarted inputChannelCollectingStarted)
        {
            lock (_newInputChannelStartedLock)
            {
                if (_eingangskanalToStatusItemDictionary.ContainsKey(inputChannelCollectingStarted.EingangskanalKey))
                {
                    return;
                }

                var newGuid = Guid.NewGuid();
                // The key is added under the lock before the UI action is queued, so a second
                // Started message for the same channel is turned away by the check above.
                _eingangskanalToStatusItemDictionary.Add(inputChannelCollectingStarted.EingangskanalKey, newGuid);

                ExecuteAction.OnUIThread(() =>
                                         {
                                             // First clears every failed entry (identifier
                                             // Guid.Empty) left by earlier runs of any channel,
                                             // without raising the event, so a failed item stays
                                             // visible until the next collection start.
                                             _currentlyActiveProcesses.Where(statusItemViewModel => statusItemViewModel.Identifier == Guid.Empty).ToList()
                                                 .ForEach(ticketListStatusItemViewModel => { RemoveStatusItem(ticketListStatusItemViewModel, skipVisibilityUpdate: true); });

                                             // The new item gets its own OpenExceptionCommand
                                             // bound to this controller, and a later failure
                                             // carries that command over to the failed item.
                                             _currentlyActiveProcesses.Add(new TicketListStatusItemViewModel(new OpenExceptionCommand(this),
                                                                                                             newGuid,
                                                                                                             string.Format(CultureInfo.CurrentUICulture, Resources.TicketListe_MailSync_WirdAbgerufen, inputChannelCollectingStarted.PostfachName),
                                                                                                             TicketListStatusItemStatus.DeterminateRunning));
                                             // Count and event follow the add, so listeners see
                                             // true even if clearing failed entries brought the
                                             // count down to zero just before.
                                             _numberOfActiveProcesses++;
                                             OnRunningProcessesChanged();
                                         });
            }
        }

        /// <summary>
        /// Reports only whether anything is active, not the count itself, and does nothing when no
        /// handler is attached; derived classes can override it.
        /// </summary>
        protected virtual void OnRunningProcessesChanged()
        {
            RunningProcessesChanged?.Invoke(this, _numberOfActiveProcesses > 0);
        }
    }
}
