/*
 * Replaces the grid's own copy with a copy of only the focused cell, written through a clipboard
 * writer. The constructor resolves the user account service and builds the writer, and
 * OnFirstHookUp looks up the template that marks unreadable cells, throwing if it is missing. On
 * copy, text is produced only when the current cell has a value and the user holds the price
 * history right. Numeric values are written in their formatted form and other values as plain
 * text. The event is always marked handled, so the grid's default copy never runs.
 */
namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using CYLATRO.Data.Contracts.TransferObjects.Authorization;
    using CYLATRO.Framework.UI.WPF.Behaviors;
    using CYLATRO.Infrastructure.Ioc;
    using CYLATRO.Wawi.ListView.Clipboard;
    using CYLATRO.Wawi.UserManagement.Contracts;
    using CYLATRO.WPF.Clipboard;
    using DevExpress.Xpf.Grid;

    /// <summary>
    /// Behavior für den Kopier-Vorgang.
    /// Nutzung: GridControl.Behaviors hinzufügen
    /// </summary>
    internal sealed class GridControlCopyPasteBehavior : BehaviorBase<GridControl>
    {
        private readonly ISafeClipboardWriter _safeClipboard;

        private readonly IUserAccountService _userAccountService;

        /// <summary>
        /// Set in OnFirstHookUp and compared by reference in the column filter, so only columns
        /// using this exact template instance are excluded.
        /// </summary>
        private ControlTemplate _defaultUnreadableContentCellTemplate;

        public GridControlCopyPasteBehavior()
        {
            // A new resolver is created for each behavior instance and used only here to obtain
            // the account service.
            var resolver = new InstanceResolver();
            this._userAccountService = resolver.GetInstance<IUserAccountService>();
            _safeClipboard = new SafeClipboardWriter(new ClipboardService());
        }

        protected override void SubscribeForEvents(GridControl control)
        {
            base.SubscribeForEvents(control);

            control.CopyingToClipboard += HandleGridCopyingToClipboard;
        }

        protected override void OnFirstHookUp(GridControl gridControl)
        {
            this._defaultUnreadableContentCellTemplate = gridControl.TryFindResource("DefaultUnreadableContentCellTemplate") as ControlTemplate;

            if (this._defaultUnreadableContentCellTemplate == null)
            {
                // Failing here stops hook-up, so the template resource must be reachable from the
                // grid.
                throw new ResourceReferenceKeyNotFoundException("DefaultUnreadableContentCellTemplate wurde nicht gefunden", "DefaultUnreadableContentCellTemplate");
            }
        }

        private void HandleGridCopyingToClipboard(object sender, CopyingToClipboardEventArgs e)
        {
            // If either check fails, nothing is written, but e.Handled is still set below, so the
            // clipboard keeps its previous content.
            if (AssociatedObject.CurrentCellValue != null
                && this._userAccountService.AuthorizeCurrentUser(BenutzerRecht.ArtikelPreiseHistorieAbfragen)
                          )
            {
                List<int> relevanteRowHandles = new List<int>
                                                    {
                                                        AssociatedObject.View.FocusedRowHandle
                                                    };
                // The filter limits the result to the focused row and to the current column if
                // that column is visible and not showing the unreadable template, so at most one
                // cell is returned.
                var result = AssociatedObject.GetValuesOfValidColumns(relevanteRowHandles, 
                    x => (x.DisplayTemplate != this._defaultUnreadableContentCellTemplate) && x.Visible && x == AssociatedObject.CurrentColumn);

                if (result != null)
                {
                    // Wenn der Wert numerisch ist, direkt mit Dezimaltrennzeichen setzen
                    if (ClipboardValueFormatter.TryFormatNumericValue(
                        result,
                        AssociatedObject.CurrentColumn?.FieldType,
                        AssociatedObject.CurrentCellValue,
                        out string formattedNumericValue))
                    {
                        _safeClipboard.SetText(formattedNumericValue);
                    }
                    else
                    {
                        // Nicht-numerische Werte normal setzen
                        _safeClipboard.SetData(DataFormats.Text, result);
                    }
                }
            }

            // Set unconditionally, so the grid's own copy is suppressed even when nothing was
            // written.
            e.Handled = true;
        }

        protected override void UnsubscribeFromEvents(GridControl control)
        {
            base.UnsubscribeFromEvents(control);
            control.CopyingToClipboard -= HandleGridCopyingToClipboard;
        }
    }
}
