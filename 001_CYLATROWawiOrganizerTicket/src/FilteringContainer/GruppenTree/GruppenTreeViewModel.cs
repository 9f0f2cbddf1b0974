/*
 * Holds the state that the group tree view binds to: the list of checkable groups, the command
 * set, and two flags stored through the base SetField.
 */
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;


namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree
{
    public sealed class GruppenTreeViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Backs the loading-panel flag shown while the group tree is loading.
        /// </summary>
        private bool _isGruppeTreeLoadingPanelVisible;
        private bool _showAllGruppen;

        public GruppenTreeViewModel(GruppenTreeCommands commands, IListViewModel<CheckableGruppeViewModel> gruppenListViewModel)
        {
            Commands = commands;
            Gruppen = gruppenListViewModel;
        }

        public IListViewModel<CheckableGruppeViewModel> Gruppen { get; }

        public GruppenTreeCommands Commands { get; }

        public bool IsGruppeTreeLoadingPanelVisible
        {
            get => _isGruppeTreeLoadingPanelVisible;
            set => SetField(ref _isGruppeTreeLoadingPanelVisible, value);
        }

        public bool ShowAllGruppen
        {
            get => _showAllGruppen;
            set => SetField(ref _showAllGruppen, value);
        }
    }
}
