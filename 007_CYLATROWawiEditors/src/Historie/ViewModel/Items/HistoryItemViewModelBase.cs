/*
 * Shared data of every history entry: type, nullable creation time, user and text. Text is virtual
 * so that NotizViewModel can override it with a SetField-backed setter.
 */
using System;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

    internal abstract class HistoryItemViewModelBase : DeprecatedViewModelBase, IHistoryItemViewModel
    {
        public HistoryTyp Type { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string Benutzer { get; set; }
        public virtual string Text { get; set; }
    }
