/*
 * Drives the label selector by building one row view model per label, with the row's parent path
 * joined by " > ". It keeps the create button's text and visibility in step with the search text
 * and with the current rows. Check changes on the rows reach subscribers through
 * TicketLabelViewModelCheckedStatusChanged as the label model and a plain bool. Callers load
 * labels, set or read checked states by label key, and create new root labels. New labels go
 * through the label service, are announced on the message hub and are added to the rows with
 * existing checked and mixed states carried over.
 */
using CYLATRO.Shared.Extensions;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Label;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using Easy.MessageHub;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using JetBrains.Annotations;
using System.ComponentModel;
using DevExpress.Xpf.Editors.Helpers;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelSelector
{
    public sealed class LabelSelectorController : WawiContentControllerBase<LabelSelectorControlViewModel>, ILabelSelectorController
    {
        [NotNull]
        private readonly IMessageHub _publisher;
        [NotNull]
        private readonly ILabelService _labelService;
        [NotNull]
        private readonly IUserAccountService _userAccountService;

        public LabelSelectorController(
            IMessageHub publisher,
            ILabelService labelService,
            IUserAccountService userAccountService
        )
        {
            _publisher = publisher;
            _labelService = labelService;
            _userAccountService = userAccountService;
            
            // The command gets this controller and the handler is attached before the first
            // visibility check. SearchExpression is still null at that point, so the create button
            // starts Collapsed.
            var viewModel = new LabelSelectorControlViewModel(new CreateNewLabelCommand(this));

            ViewModel = viewModel;
            ViewModel.PropertyChanged += HandleViewModelPropertyChanged;
            SetCreateButtonVisibilityForSearchstringContent(ViewModel.SearchExpression);
        }

        public event Action<LabelModel, bool> TicketLabelViewModelCheckedStatusChanged;

        private void InvokeTicketLabelViewModelCheckedStatusChanged(HierarchicalLabelViewModel ticketLabelViewModel)
        {
            var changedEventHandler = TicketLabelViewModelCheckedStatusChanged;
            // A mixed (null) state is reported as false, so subscribers cannot tell it from
            // unchecked.
            changedEventHandler?.Invoke(ticketLabelViewModel.GetModel(), ticketLabelViewModel.IsChecked ?? default(bool));
        }

        private void SetLabelCheckedState(LabelModel newLabel, bool? checkedState)
        {
            // Rows are matched by key, so labels with the same text under different parents stay
            // apart. Find returns null when no row matches, and the next line then throws.
            var viewModelToCheck = ViewModel.TicketLabelViewModels.Find(ticketLabelViewModel => ticketLabelViewModel.Key == newLabel.GetKey());
            viewModelToCheck.IsChecked = checkedState;
        }

        private void UpdateAvailableLabels(List<LabelModel> availableTicketLabels)
        {
            // The getter is read here, before the rebuild, so both queries run later over the old
            // rows and their old states.
            var checkedLabels = ViewModel.TicketLabelViewModels.Where(tl => tl.IsChecked != null && tl.IsChecked.Value);
            var uncheckedLabels = ViewModel.TicketLabelViewModels.Where(tl => tl.IsChecked ==null);

            // Checked and mixed states are reapplied by key after the rebuild. Rows that
            // were unchecked stay at the new rows' default state.
            SetAvailableLabels(availableTicketLabels);
            // Checked rows are applied before mixed ones, and both must run after
            // SetAvailableLabels, because only the new rows can be found by key.
            SetLabelsCheckedState(checkedLabels,true);
            SetLabelsCheckedState(uncheckedLabels,null);
            // The row set changed, so a new label whose text equals the search now hides the
            // button.
            SetCreateButtonVisibilityForSearchstringContent(ViewModel.SearchExpression);
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.SearchExpression))
            {
                SetCreateButtonContent(ViewModel.SearchExpression);
                SetCreateButtonVisibilityForSearchstringContent(ViewModel.SearchExpression);
            }
        }

        private void SetLabelsCheckedState(IEnumerable<HierarchicalLabelViewModel> checkedLabels, bool? checkedState)
        {
            foreach (var checkedLabel in checkedLabels)
            {
                 SetLabelCheckedState(checkedLabel.GetModel(), checkedState);
            }
        }

        private void SetCreateButtonContent(string searchString)
        {
            // A search of only whitespace counts as empty and gets the text without a label name.
            if (!string.IsNullOrWhiteSpace(searchString))
            {
                ViewModel.CreateButtonText = string.Format(CYLATRO_Wawi_Organizer_Ticket.CreateNewTicketDialog_LabelFlyout_CreateLabelButton_Text_WithLabelName, searchString);
            }
            else
            {
                ViewModel.CreateButtonText = CYLATRO_Wawi_Organizer_Ticket.CreateNewTicketDialog_LabelFlyout_CreateLabelButton_Text_WithOutLabelName;
            }
        }

        private void SetCreateButtonVisibilityForSearchstringContent(string searchstring)
        {
            // The button is hidden when the search is blank or a row's DisplayText equals it in
            // the current culture, ignoring case. For example, "urgent" with a row "Urgent" gives
            // Collapsed, and "urgen" gives Visible.
            if (string.IsNullOrWhiteSpace(searchstring) || ViewModel.TicketLabelViewModels != null &&
                ViewModel.TicketLabelViewModels.Exists(tl => string.Equals(tl.DisplayText,searchstring, StringComparison.CurrentCultureIgnoreCase)))
            {
                ViewModel.CreateButtonVisibility = Visibility.Collapsed;
            }
            else
            {
                ViewModel.CreateButtonVisibility = Visibility.Visible;
            }
        }

        private void SetAvailableLabels(List<LabelModel> availableTicketLabels)
        {
            // Old rows are unhooked first, so they stop forwarding check changes after they are
            // replaced.
            ViewModel.TicketLabelViewModels.ForEach(vm =>
            {
                vm.PropertyChanged -= HandleTicketLabelPropertyChanged;
            });

            ViewModel.TicketLabelViewModels = availableTicketLabels.Select(
                label =>
                {
                    // Each row's path is the display texts of the parent line joined in order, for
                    // example "Sales" and "Leads" giving "Sales > Leads".
                    var parentLine = LabelModel.GetParentLine(availableTicketLabels, label, false);
                    return new HierarchicalLabelViewModel(label,
                        string.Join(" > ", parentLine.Select(x => x.DisplayText)));
                }).ToList();

            // Only the rows hooked here raise TicketLabelViewModelCheckedStatusChanged. New rows
            // keep the default check state that their constructor gives them.
            ViewModel.TicketLabelViewModels.ForEach(vm =>
            {
                vm.PropertyChanged += HandleTicketLabelPropertyChanged;
            });
        }

        private void HandleTicketLabelPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(HierarchicalLabelViewModel.IsChecked))
            {
                // The cast holds because this handler is attached only to
                // HierarchicalLabelViewModel rows.
                var ticketLabelViewModel = (HierarchicalLabelViewModel) sender;
                InvokeTicketLabelViewModelCheckedStatusChanged(ticketLabelViewModel);
            }
        }

        public void LoadAvailableLabels()
        {
            // Labels are fetched for the current user's key and admin flag.
            LoadAvailableLabels(
                _labelService.GetLabelsForTree(_userAccountService.CurrentUser.BenutzerKey,
                    _userAccountService.CurrentUser.UserIsAdmin));
        }

        public void LoadAvailableLabels(List<LabelModel> labels)
        {
            // Unlike UpdateAvailableLabels, this drops all previous check states.
            SetAvailableLabels(labels);
        }

        public void CreateNewLabel([NotNull]string labelName)
        {
            CodeGuard.ArgumentNotNullOrEmpty(labelName, nameof(labelName));

            // New labels are created at root level with a transparent colour.
            var newLabel = _labelService.CreateLabel(labelName, Colors.Transparent, LabelKey.NoParent);
            // A one-element list is published before the local rows are rebuilt.
            _publisher.Publish(new LabelCreatedMessage(newLabel.Yield().ToList()));

            // The list is rebuilt from the current rows' models plus the new one, without
            // reloading from the service.
            UpdateAvailableLabels(ViewModel.TicketLabelViewModels.Select(ticketLabelViewModel => ticketLabelViewModel.GetModel()).Append(newLabel).ToList());
            // This has to come after the rebuild, since the new label's row exists only from then
            // on.
            SetLabelCheckedState(newLabel, true);
        }

        public void UpdateLabelCheckedState(IList<LabelModel> ticketLabels, bool? checkedState)
        {
            CodeGuard.ArgumentNotNull(ticketLabels, nameof(ticketLabels));

            // Every label passed in must already have a row with the same key.
            ticketLabels.ForEach(tl => SetLabelCheckedState(tl, checkedState));
        }

        public IList<LabelModel> GetCheckedLabels()
        {
            // Only rows whose state is true are returned. Unchecked (false) rows appear in neither
            // this list nor GetNullLabels.
            return ViewModel.TicketLabelViewModels.Where(tlvm => tlvm.IsChecked != null && tlvm.IsChecked.Value).Select(tlvm => tlvm.GetModel()).ToList();
        }

        public IList<LabelModel> GetNullLabels()
        {
            // Only rows in the mixed (null) state are returned.
            return ViewModel.TicketLabelViewModels.Where(tlvm => tlvm.IsChecked == null).Select(tlvm => tlvm.GetModel()).ToList();
        }
    }
}
