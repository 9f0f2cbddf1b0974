/*
 * Drives a hierarchical label tree in the ticket organizer. Every label change goes first to the
 * label service and is then mirrored in the view model's Labels collection. Dragging tickets onto
 * a label saves the new label set through the ticket service, raises
 * RequestLabelUnreadCountsRefresh and publishes TicketLabelsChangedMessage. A LabelCreatedMessage
 * subscription is taken in the constructor and dropped in OnClosing. Creating and editing open an
 * EditLabelDialogController, whose callback acts only when the dialog returns a SaveLabelCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using DevExpress.Xpf.Editors.Helpers;
using Easy.MessageHub;
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Ticketsystem;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree.EditLabelDialog;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using cylatroControlsBase;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree
{
    public class LabelTreeController : WawiContentControllerBase<LabelTreeViewModel>
    {
        /// <summary>
        /// Raised by UpdateUnreadTicketsCountFor. The ticket list argument is null when that method
        /// is called without arguments, as ChangeTicketLabels does.
        /// </summary>
        internal event EventHandler<List<TicketlisteEntity>> RequestLabelUnreadCountsRefresh;

        /// <summary>
        /// Holds the tokens returned by Subscribe so that OnClosing can unsubscribe each of them.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();
        private readonly ObservableDataSource<HierarchicalLabelViewModel> _labelsDatasource;
        private readonly IMessageHub _publisher;
        private readonly ILabelService _labelService;
        private readonly ITicketService _ticketService;
        private readonly IUserAccountService _userAccountService;
        private readonly IDialogWindowService _dialogWindowService;

        public LabelTreeController(ObservableDataSource<HierarchicalLabelViewModel> labelsDatasource, IMessageHub publisher, ILabelService labelService, ITicketService ticketService, IUserAccountService userAccountService, IDialogWindowService dialogWindowService)
        {
            _labelsDatasource = labelsDatasource;
            _publisher = publisher;
            _labelService = labelService;
            _ticketService = ticketService;
            _userAccountService = userAccountService;
            _dialogWindowService = dialogWindowService;

            // The commands object receives this controller. The subscription is registered here,
            // so new labels are already picked up before OnInitializeAsync runs.
            var controller = new LabelTreeCommands(this, publisher, labelService, userAccountService);
            ViewModel = new LabelTreeViewModel(_labelsDatasource, controller);
            _messageBusSubscriptions.Add(_publisher.Subscribe<LabelCreatedMessage>(HandleLabelCreated));
        }

        /// <summary>
        /// Asks for confirmation first, listing one display text per line, and returns with nothing
        /// changed on No. The service removes the labels before the tree does, so if the service
        /// call throws, the tree keeps them. Only the passed labels are removed; their children are
        /// not added here.
        /// </summary>
        public void RemoveLabel(List<HierarchicalLabelViewModel> parameter)
        {
            if (!cylatroMessageBox.ShowUserYesNoMessageBox(
                string.Format(CYLATRO_Wawi_Organizer_Ticket.Label_Löschen_Abfrage_Text, Environment.NewLine,
                    string.Join(Environment.NewLine, parameter.Select(labelViewModel => labelViewModel.DisplayText))),
                "CYLATRO-Wawi", "CYLATRO.Wawi.Organizer.Ticket.NavBarGroup.LabelTree.LabelTreeController.LabelDeletionMessageBox")) return;
            _labelService.RemoveLabels(parameter.Select(labelViewModel => new LabelKey(labelViewModel.Key.Identifier)).ToList());
            ViewModel.Labels.RemoveRange(parameter);
        }

        public void ChangeParentOfLabels([CanBeNull] HierarchicalLabelViewModel newParent, List<HierarchicalLabelViewModel> labelsToChange)
        {
            // A null newParent moves the labels to the top level (LabelKey.NoParent).
            var newParentKey = newParent == null ? LabelKey.NoParent : newParent.Key;
            _labelService.ChangeLabelInheritance(newParentKey, labelsToChange.Select(labelViewModel => labelViewModel.Key).ToList());
            // Only ParentKey on the existing view models is updated, and only after the service
            // call succeeded.
            labelsToChange.ForEach(x => x.ParentKey = newParentKey.Identifier);
        }

        public void EditLabel(HierarchicalLabelViewModel selectedLabel)
        {
            var dialogController = ControllerBuilder.CreateControllerOfType<EditLabelDialogController>();
            dialogController.SetLabelToEdit(new EditLabelViewModel(selectedLabel.DisplayText, BrushHelper.ToSolidColorBrush(selectedLabel.ColorAsBrush).Color,
                selectedLabel.ParentKey));
            // The offered parents exclude the Default label, the edited label and all its
            // descendants, so a label cannot become its own ancestor. For example, with A parent
            // of B, editing A offers neither A nor B.
            dialogController.SetPotentialParentLabels(new ObservableDataSource<HierarchicalLabelViewModel>(
                ViewModel.Labels.Where(labelViewModel =>
                {
                    bool isDefaultLabel = labelViewModel.Key == LabelKey.Default;
                    bool isSelectedLabel = labelViewModel.Key == selectedLabel.Key;
                    // The child tree is rebuilt for every candidate, so the work grows with the
                    // square of the label count.
                    bool isChildOfSelectedTreeElements = HierarchicalLabelViewModel.GetChildTreeAsFlatList(ViewModel.Labels.ToList(), selectedLabel).Contains(labelViewModel);
                    return !isDefaultLabel && !isSelectedLabel && !isChildOfSelectedTreeElements;
                })));
            // Yields null for a top-level label whose ParentKey matches no label. It throws if two
            // labels share the identifier.
            dialogController.SetPreselectedParentLabel(ViewModel.Labels.SingleOrDefault(labelViewModel => labelViewModel.Key.Identifier == selectedLabel.ParentKey));
            dialogController.FillHeader(string.Format(CYLATRO_Wawi_Organizer_Ticket.TagBearbeitenDialog_Header, selectedLabel.DisplayText),CYLATRO_Wawi_Organizer_Ticket.TagBearbeitenDialog_Subheader);

            Action<IDialogCommandViewModel> commandAction = result =>
            {
                if (!(result.Command is SaveLabelCommand)) return;
                // Reloads the stored label for the current user, so fields the dialog does not
                // show are kept. Only Parent, DisplayText and Color are overwritten below.
                var unchangedLabel = _labelService.GetLabels(selectedLabel.Key.Yield().ToList(), _userAccountService.CurrentUser.BenutzerKey, _userAccountService.CurrentUser.UserIsAdmin).Single();
                var editedProperties = dialogController.GetViewModel();
                var editedLabel = editedProperties.LabelToEdit;
                // When UseParent is off, the label becomes top-level whatever ParentKey the dialog
                // still holds.
                var parentKey = editedProperties.UseParent ? new LabelKey(editedLabel.ParentKey) : LabelKey.NoParent;
                unchangedLabel.Parent = parentKey;
                unchangedLabel.DisplayText = editedLabel.DisplayText;
                unchangedLabel.Color = editedLabel.Color;
                _labelService.EditLabel(unchangedLabel);
                // The old view model is replaced by a new instance built from the saved model
                // rather than updated in place.
                ViewModel.Labels.Remove(selectedLabel);
                ViewModel.Labels.Add(new HierarchicalLabelViewModel(unchangedLabel));
                // Disposal happens only on save; any other command returns above without reaching
                // it.
                dialogController.Dispose();
            };
            _dialogWindowService.Show(dialogController, null, commandAction);
        }

        public void CreateLabel([CanBeNull] HierarchicalLabelViewModel selectedLabel)
        {
            var dialogController = ControllerBuilder.CreateControllerOfType<EditLabelDialogController>();
            dialogController.SetLabelToEdit(new EditLabelViewModel(string.Empty, Colors.Transparent, LabelKey.NoParent.Identifier));
            dialogController.SetPotentialParentLabels(new ObservableDataSource<HierarchicalLabelViewModel>(
                ViewModel.Labels.Where(labelViewModel => labelViewModel.Key != LabelKey.Default)));
            // With a null selectedLabel the condition holds, so null is passed as the
            // preselection. The Default label is never preselected because it is not among the
            // candidates.
            if (selectedLabel?.Key != LabelKey.Default)
            {
                dialogController.SetPreselectedParentLabel(selectedLabel);
            }
            dialogController.FillHeader(CYLATRO_Wawi_Organizer_Ticket.TagAnlegenDialog_Header, CYLATRO_Wawi_Organizer_Ticket.TagAnlegenDialog_Subheader);

            Action<IDialogCommandViewModel> commandAction = result =>
            {
                if (!(result.Command is SaveLabelCommand)) return;
                var editedProperties = dialogController.GetViewModel();
                var editedLabel = editedProperties.LabelToEdit;
                var parentKey = editedProperties.UseParent ? new LabelKey(editedLabel.ParentKey) : LabelKey.NoParent;
                var createdLabel = _labelService.CreateLabel(editedLabel.DisplayText, editedLabel.Color, parentKey);
                ViewModel.Labels.Add(new HierarchicalLabelViewModel(createdLabel));
                dialogController.Dispose();
            };
            _dialogWindowService.Show(dialogController, null, commandAction);
        }

        public void ChangeTicketLabels(List<TicketlisteEntity> draggedTickets, HierarchicalLabelViewModel targetLabel,
            bool replaceLabels = false)
        {
            var benutzerKey = _userAccountService.CurrentUser.BenutzerKey;
            // Tickets are reloaded by key for the current user; the dragged list entities only
            // supply the keys. If none are found, nothing is saved, raised or published.
            var tickets = _ticketService.GetTickets(draggedTickets.Select(x => new TicketKey(x.TicketKey)).ToList(), benutzerKey).ToList();
            if(tickets.IsEmpty()) return;
            // In replace mode every existing label is cleared first, so each ticket ends up with
            // only the target label.
            if (replaceLabels) tickets.ForEach(x => x.RemoveAllLabels());

            // The target label is loaded once and added to every ticket.
            var label = _labelService.GetLabel(targetLabel.Key);
            foreach (var ticket in tickets)
            {
                ticket.AddAdditionalLabels(new List<LabelModel> {label});
            }
            _ticketService.EditTickets(tickets, _userAccountService.CurrentUser.BenutzerKey);

            // Called without arguments, so handlers receive null as the ticket list.
            UpdateUnreadTicketsCountFor();

            _publisher.Publish(new TicketLabelsChangedMessage(tickets));
        }

        public void UnselectAll()
        {
            ViewModel.SelectedLabels.Clear();
        }

        protected override void OnClosing()
        {
            // Unsubscribes before base closing so no message reaches a closing controller.
            _messageBusSubscriptions.ForEach(x => _publisher.Unsubscribe(x));
            base.OnClosing();
        }

        private void HandleLabelCreated(LabelCreatedMessage obj)
        {
            ViewModel.Labels.AddRange(obj.Labels.Select(label => new HierarchicalLabelViewModel(label)));
        }

        protected override Task OnInitializeAsync()
        {
            // Starts with the Default label selected. IsInitialized is set before the base
            // initialization runs.
            ViewModel.SelectedLabels.Add(_labelsDatasource.FirstOrDefault(labelViewModel => labelViewModel.Key == LabelKey.Default));
            IsInitialized = true;
            return base.OnInitializeAsync();
        }

        internal void ReplaceLabelsOnTicket(List<TicketlisteEntity> draggedTickets, HierarchicalLabelViewModel targetLabel)
        {
            ChangeTicketLabels(draggedTickets, targetLabel, replaceLabels: true);
        }

        /// <summary>
        /// Set to true only in OnInitializeAsync.
        /// </summary>
        internal bool IsInitialized { get; private set; }

        internal void SelectSingleLabel(LabelModel label)
        {
            // Clearing first makes the selection exactly the labels whose key matches.
            ViewModel.SelectedLabels.Clear();
            ViewModel.SelectedLabels.AddRange(ViewModel.Labels.Where(x => x.Key == label.GetKey()));
        }

        /// <summary>
        /// Returns the descendants of the given labels, depth first, without the given labels
        /// themselves. Example: with A parent of B and B parent of C, input [A] finds B, recurses
        /// on [B] to find C, and returns [B, C].
        /// </summary>
        internal List<HierarchicalLabelViewModel> GetAllSelectedLabelsAndTheirChildren(IList<HierarchicalLabelViewModel> currentlySelectedLabel)
        {
            var result = new List<HierarchicalLabelViewModel>();
            // The list of parent keys is rebuilt inside the predicate for every label checked.
            foreach (var child in ViewModel.Labels.Where(x => currentlySelectedLabel.Select(y => y.KeyAsInt).ToList().Contains(x.ParentKey)))
            {
                result.Add(child);
                // Recursion happens only when the child has children of its own; otherwise it
                // would return an empty list anyway.
                if (ViewModel.Labels.Any(x => x.ParentKey == child.KeyAsInt))
                {
                    result.AddRange(GetAllSelectedLabelsAndTheirChildren(new List<HierarchicalLabelViewModel> {child}));
                }
            }

            return result;
        }

        internal void UpdateUnreadTicketsCountFor(List<TicketlisteEntity> tickets = null)
        {
            // The null-conditional call skips the raise when no handler is attached.
            RequestLabelUnreadCountsRefresh?.Invoke(this, tickets);
        }

        internal void HideLabelTreeLoadingAnimation()
        {
            // Hides the loading panel by clearing the view model flag the view is bound to.
            ViewModel.IsLabelTreeLoadingPanelVisible = false;
        }

        internal void ShowLabelTreeLoadingAnimation()
        {
            // Shows the loading panel again by setting the same view model flag.
            ViewModel.IsLabelTreeLoadingPanelVisible = true;
        }

        internal IList<HierarchicalLabelViewModel> GetCurrentlySelectedLabels()
        {
            // ToList returns a new list, so callers can change it without altering the selection.
            return ViewModel.SelectedLabels.ToList();
        }
    }
}
