/*
 * Wraps a NotizModel as a history entry. It copies the text and creation time from the model,
 * fixes the type to Notiz, and tracks an edit mode that raises StartEditing or FinishedEditing
 * when it changes. Text edits are stored only in this object; this class never writes them back to
 * Model.
 */
using System;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class NotizViewModel : HistoryItemViewModelBase
    {
        private bool _editModeEnabled;
        private string _text;

        public NotizViewModel(
            NotizCommands commands, 
            NotizModel model, 
            string userName,
            bool isEditable)
        {
            this.Commands = commands;
            this.Model = model;
            this._text = Model.Text;
            this.Benutzer = userName;
            this.Type = HistoryTyp.Notiz;
            this.CreatedAt = Model.Erstellt;
            this.IsEditable = isEditable;
        }

        public NotizCommands Commands { get; }
        public bool IsEditable { get; }
        public NotizModel Model { get; }

        public override string Text
        {
            get => _text;
            set => SetField(ref _text, value);
        }

        public bool EditModeEnabled
        {
            // A note that is not editable always reads false, whatever the stored flag holds.
            get => IsEditable && _editModeEnabled;
            set
            {
                // Writes to a note that is not editable are ignored. For an editable note, an
                // event fires only on an actual change, so setting true twice raises StartEditing
                // once.
                if (IsEditable)
                {
                    if (SetField(ref _editModeEnabled, value))
                    {
                        if (value)
                        {
                            StartEditing?.Invoke(this, new NotizViewModelEventArgs(this, Model));
                        }
                        else
                        {
                            FinishedEditing?.Invoke(this, new NotizViewModelEventArgs(this, Model));
                        }
                    }
                }
            }
        }

        public event EventHandler<NotizViewModelEventArgs> StartEditing;
        public event EventHandler<NotizViewModelEventArgs> FinishedEditing;
    }
