/*
 * Drives the list view editor. It loads a user's saved layout into the column editor, lets the
 * user switch to another user's layout, resets a layout to its default and saves the edited
 * columns. Setup must run before OnInitialize, because initialization hands the layout key and
 * default layout to the layout model and then loads the current user's layout. Whenever the model
 * needs the editor's state, the columns are first serialized through LayoutTranslator against the
 * default layout and pushed in with UpdateChanges. Loading runs the other way, turning stored
 * layouts back into column view models for the column editor.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;

#nullable disable
namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor
{
    internal sealed class ListViewEditorController : 
      WawiContentControllerBase<ListViewEditorViewModel>,
      ISaveListLayoutController
    {
        private readonly ColumnEditorController _columnEditorController;
        private readonly IListLayoutModel _listLayoutModel;
        private readonly IMessageWindowService _messageService;
        private readonly IUserAccountService _userAccountService;
        private readonly ObservableDataSource<BenutzerSelectionViewModel> _availableUsersDataSource;
        private readonly LayoutTranslator _layoutTranslator = new LayoutTranslator();
        private GridLayout _defaultLayout;
        private ListViewLayoutKey _layoutKey;
        private ListViewEditorSessionData _sessionData;

        public ListViewEditorController(
          ColumnEditorController columnEditorController,
          IListLayoutModel model,
          IMessageWindowService messageService,
          IUserAccountService userAccountService)
        {
            _columnEditorController = columnEditorController;
            _listLayoutModel = model;
            ViewModel = new ListViewEditorViewModel(_columnEditorController.ColumnEditorViewModel, new ListViewEditorCommands(this));
            // The user list is produced by GetAvailableBenutzer, which reads _sessionData. For
            // that reason the data is refreshed in OnInitialize only after the session data has
            // been loaded.
            ViewModel.AvailableUsers = _availableUsersDataSource = new ObservableDataSource<BenutzerSelectionViewModel>(GetAvailableBenutzer);
            _messageService = messageService;
            _userAccountService = userAccountService;
        }

        /// <summary>
        /// Ausgangsmethode. Übernimmt den Layoutkey und das Standardlayout für den Editor.
        /// </summary>
        /// <param name="layoutKey">Identifizierungskey für das Layout</param>
        /// <param name="defaultLayout">Layout das als Originaldaten (aus Code) gilt</param>
        public void Setup(ListViewLayoutKey layoutKey, GridLayout defaultLayout)
        {
            // Only layoutKey is checked; defaultLayout is stored as given.
            layoutKey.ArgumentNotNull(nameof(layoutKey));

            _defaultLayout = defaultLayout;
            _layoutKey = layoutKey;
        }

        /// <summary>
        /// Selecting the user who is already selected does nothing. Otherwise any unsaved edit,
        /// whether found by the layout model or by the column editor, first requires confirmation.
        /// Declining the confirmation keeps the current user and the current edits.
        /// </summary>
        internal void ChangeCurrentUser(BenutzerKey benutzerKey)
        {
            if (ViewModel.CurrentSelectedUser != null && ViewModel.CurrentSelectedUser.BenutzerKey == benutzerKey)
                return;
            // The editor's current columns are pushed into the model first, so that HasChanges
            // also covers edits not yet saved.
            var currentLayout = _layoutTranslator.SerializeCurrentColumnLayout(_columnEditorController.GetCurrentColumnSet().ToList(), _defaultLayout);
            _listLayoutModel.UpdateChanges(currentLayout);
            var hasLayoutChanges = _listLayoutModel.HasChanges();
            var currentColumnSetHasChanges = _columnEditorController.ColumnSetHasChanges();
            if (currentColumnSetHasChanges || hasLayoutChanges)
            {
                if (UserWantsToCancelUserSwitch())
                {
                    ViewModel.CurrentSelectedUser = ViewModel.CurrentSelectedUser; // Re-Trigger UI to revert change
                    return;
                }
            }
            LoadListViewLayoutFor(benutzerKey);
        }

        private bool UserWantsToCancelUserSwitch()
        {
            var message = ListViewResources.SpaltenEditor_ChangeUser_MessageBox_Message;
            var caption = ListViewResources.SpaltenEditor_ChangeUser_MessageBox_Title;
            // The question asks whether to go on, so every answer but Yes cancels the switch.
            return _messageService.ShowMessage(message, caption, MessageBoxButton.YesNo, false) !=
                   DialogResult.Yes;
        }

        /// <summary>
        /// Selects the user in the view model, which gives null if the key is not in the list. It
        /// then loads that user's layout and rebuilds the column editor against the model's
        /// DefaultLayout.
        /// </summary>
        private void LoadListViewLayoutFor(BenutzerKey benutzerKey)
        {
            var benutzerSelectionViewModel = _availableUsersDataSource.FirstOrDefault(au => au.BenutzerKey == benutzerKey);
            ViewModel.CurrentSelectedUser = benutzerSelectionViewModel;
            var layoutDto = _listLayoutModel.LoadListLayoutForUser(benutzerKey);
            var defaultLayoutDto = _listLayoutModel.DefaultLayout;
            SynchronizeLayoutToEditor(layoutDto.LayoutValue, defaultLayoutDto);
        }

        /// <summary>
        /// OrderByDescending on a bool puts global entries (true) before personal ones, and each
        /// group is sorted by name.
        /// </summary>
        private IEnumerable<BenutzerSelectionViewModel> GetAvailableBenutzer()
        {
            return _sessionData.AvailableBenutzer.Select(item => new BenutzerSelectionViewModel(item))
                .OrderByDescending(item => item.IsGlobal)
                .ThenBy(item => item.Name);
        }

        private void SynchronizeLayoutToEditor(GridLayout layoutValue, GridLayout defaultLayout)
        {
            var columns= _layoutTranslator.ExtractColumnsFromSchema(layoutValue, defaultLayout);
            _columnEditorController.LoadColumnSet(columns);
        }

        /// <summary>
        /// Order matters here. Session data must exist before the user list is refreshed, and the
        /// layout key must reach the model before the first load.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _columnEditorController.Initialize();
            _sessionData = _listLayoutModel.GetSessionData(_userAccountService);
            var currentUser = _sessionData.CurrentUserKey;
            // Whether other users can be picked depends only on this right, checked for the
            // signed-in user.
            var currentUserIsAdmin = _userAccountService.AuthorizeCurrentUser(BenutzerRecht.ListViewEditor_UserSelector_Benutzeroberflaeche_Freischalten);
            RefreshAvailableUsers();
            // Stays null if the current user is not among the available entries.
            ViewModel.CurrentSelectedUser = ViewModel.AvailableUsers.FirstOrDefault(au => au.BenutzerKey == currentUser);
            ViewModel.IsCurrentUserAllowedToSelectOtherUsers = currentUserIsAdmin;
            _listLayoutModel.AssignLayoutSettings(_layoutKey, _defaultLayout);
            LoadListViewLayoutFor(currentUser);
        }

        private void RefreshAvailableUsers()
        {
            _availableUsersDataSource.RefreshData();
        }

        /// <summary>
        /// The column editor controller is disposed together with this controller, whatever the
        /// value of isDisposing.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            _columnEditorController.Dispose();
        }

        /// <summary>
        /// The model resets the layout of the key and user in the current change set and returns
        /// it. The editor is then rebuilt against the default layout passed to Setup.
        /// </summary>
        internal void ResetLayoutToDefault()
        {
            var listViewLayoutDto = _listLayoutModel.GetCurrentChangeSet();
            var defaultLayout = _listLayoutModel.ResetLayoutToDefault(listViewLayoutDto.ListViewLayoutKey, listViewLayoutDto.BenutzerKey);
            SynchronizeLayoutToEditor(defaultLayout.LayoutValue, _defaultLayout);
        }

        /// <summary>
        /// On failure the model's error is shown and the editor keeps its unsaved state. On success
        /// the layout is reloaded for the change set's user, so the editor shows what was stored.
        /// </summary>
        public void SaveCurrentListLayout()
        {
            var columnViewModels = _columnEditorController.GetCurrentColumnSet().ToList();
            var gridLayout = _layoutTranslator.SerializeCurrentColumnLayout(columnViewModels, _defaultLayout);
            _listLayoutModel.UpdateChanges(gridLayout);
            var result = _listLayoutModel.SaveCurrentListLayout();
            if (!result.Successful)
            {
                _messageService.ShowMessage(string.Format(ListViewResources.Spalteneditor_LayoutKonnteNichtGespeichertWerden_MessageBox_Message, result.Error), false);
                return;
            }
            var listViewLayoutDto = _listLayoutModel.GetCurrentChangeSet();
            LoadListViewLayoutFor(listViewLayoutDto.BenutzerKey);
        }
    }
}
