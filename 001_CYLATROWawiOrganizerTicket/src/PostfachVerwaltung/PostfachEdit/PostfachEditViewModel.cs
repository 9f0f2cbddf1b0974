/*
 * Tracks the mailbox view model currently being edited and turns two of its property changes into
 * dedicated events. Setting CurrentViewModel moves the PropertyChanged subscription from the
 * previous instance to the new one, so only the current instance is observed. A change to Name
 * raises PostfachNameChanged, a change to SelectedProtocolViewModel raises
 * PostfachProtocolChanged, and each event passes the changed view model as its argument.
 */
using System;
using System.ComponentModel;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit
{
    public sealed class PostfachEditViewModel : WawiViewModelBase
    {
        private PostfachViewModel _currentViewModel;
        internal event EventHandler<PostfachViewModel> PostfachNameChanged;
        internal event EventHandler<PostfachViewModel> PostfachProtocolChanged;

        public PostfachViewModel CurrentViewModel
        {
            get => _currentViewModel;
            set
            {
                // Detaching before the swap means a replaced view model can no longer raise this
                // object's events; a null value simply leaves nothing subscribed.
                if (_currentViewModel != null)
                    _currentViewModel.PropertyChanged -= HandleCurrentViewModelPropertyChanged;

                SetField(ref _currentViewModel, value, nameof(CurrentViewModel));

                if (_currentViewModel != null)
                    _currentViewModel.PropertyChanged += HandleCurrentViewModelPropertyChanged;
            }
        }

        private void HandleCurrentViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared ordinally against the nameof strings, and any other
            // property name is ignored; the `as` cast yields null if the sender is not a
            // PostfachViewModel.
            if (string.Equals(e.PropertyName, nameof(PostfachViewModel.Name), StringComparison.Ordinal))
                PostfachNameChanged?.Invoke(this, sender as PostfachViewModel);
            else if (string.Equals(e.PropertyName, nameof(PostfachViewModel.SelectedProtocolViewModel), StringComparison.Ordinal))
                PostfachProtocolChanged?.Invoke(this, sender as PostfachViewModel);
        }
    }
}
