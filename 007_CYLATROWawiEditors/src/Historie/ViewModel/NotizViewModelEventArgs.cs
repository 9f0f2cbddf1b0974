/*
 * Immutable payload of NotizViewModel's StartEditing and FinishedEditing events, pairing the note
 * view model with the NotizModel it wraps.
 */
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel;

internal class NotizViewModelEventArgs
    {
        public NotizViewModelEventArgs(NotizViewModel vm, NotizModel model)
        {
            ViewModel = vm;
            Model = model;
        }

        public NotizViewModel ViewModel { get; }
        public NotizModel Model { get; }
    }
