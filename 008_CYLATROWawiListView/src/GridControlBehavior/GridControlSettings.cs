/*
 * Defines seven attached boolean properties for a DevExpress GridControl, each defaulting to false
 * and each tied to one behavior class. Setting a property to true fires its change callback, which
 * attaches a new instance of the matching behavior to the grid. Setting it back to false detaches
 * the behavior of that type. Each callback ignores any element that is not a GridControl, so
 * setting the properties on other elements has no effect. The static Get/Set pairs are the
 * accessor methods WPF uses for attached properties in XAML.
 */
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Style.Extensions;
using CYLATRO.Wawi.Style.GlobalDefinitions;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    /// <summary>
    /// Contains the attached settings that switch the behaviors of the Wawi-Grid-Control on and off
    /// </summary>
    internal sealed class GridControlSettings
    {
        /// <summary>
        /// Switches GridControlSelectionBehavior on the grid, the same behavior type that
        /// CellSelectionHandler sends its selection calls to.
        /// </summary>
        public static readonly DependencyProperty UseSelectionSynchronizationProperty =
            DependencyProperty.RegisterAttached(nameof(UseSelectionSynchronizationProperty), typeof(bool),
                typeof(GridControlSettings),
                new PropertyMetadata(false, UseSelectionSynchronizationChanged));

        /// <summary>
        /// Switches ListViewColumnGenerationBehavior on the grid.
        /// </summary>
        public static readonly DependencyProperty UseColumnGenerationProperty =
            DependencyProperty.RegisterAttached(nameof(UseColumnGenerationProperty), typeof(bool),
                typeof(GridControlSettings),
                new PropertyMetadata(false, UseColumnGenerationChanged));

        /// <summary>
        /// Switches ListViewAsyncOperationBehavior, which reports the grid's async operation start
        /// and completion to the list view model's data source.
        /// </summary>
        public static readonly DependencyProperty UseAsyncOperationStateNotifierProperty =
            DependencyProperty.RegisterAttached(nameof(UseAsyncOperationStateNotifierProperty), typeof(bool),
                typeof(GridControlSettings),
                new PropertyMetadata(false, UseAsyncOperationStateNotifierChanged));

        /// <summary>
        /// Switches GridControlViewCellMenuBindingBehavior on the grid.
        /// </summary>
        public static readonly DependencyProperty AutoBindContextMenuCellValueToCopyCellvalueCommandProperty =
            DependencyProperty.RegisterAttached(
                nameof(AutoBindContextMenuCellValueToCopyCellvalueCommandProperty), typeof(bool),
                typeof(GridControlSettings),
                new PropertyMetadata(false, AutoBindContextMenuCellValueToCopyCellvalueCommandChanged));

        /// <summary>
        /// Switches AutoSelectFirstRowBehavior on the grid.
        /// </summary>
        public static readonly DependencyProperty AutoSelectFirstRowProperty =
            DependencyProperty.RegisterAttached(nameof(AutoSelectFirstRowProperty), typeof(bool),
                typeof(GridControlSettings),
                new PropertyMetadata(false, AutoSelectFirstRowChanged));

        /// <summary>
        /// Switches ShowLoadingIndicatorOnBusyBehavior on the grid.
        /// </summary>
        public static readonly DependencyProperty ShowLoadingIndicatorOnBusyProperty =
            DependencyProperty.RegisterAttached(nameof(ShowLoadingIndicatorOnBusyProperty), typeof(bool),
                typeof(GridControlSettings),
                new PropertyMetadata(false, ShowLoadingIndicatorOnBusyChanged));

        /// <summary>
        /// Switches EditableCellHighlightBehavior, whose highlight brush is built from a theme
        /// colour resource when the property turns on.
        /// </summary>
        public static readonly DependencyProperty HighlightEditableCellsProperty =
            DependencyProperty.RegisterAttached(nameof(HighlightEditableCellsProperty), typeof(bool),
                typeof(GridControlSettings),
                new PropertyMetadata(false, HighlightEditableCellsChanged));


        /// <summary>
        /// WPF raises the change callback only when the effective value actually changes. Setting
        /// true twice therefore attaches the behavior once, and setting false on a grid that never
        /// had true detaches nothing.
        /// </summary>
        public static void SetHighlightEditableCells(DependencyObject element, bool value)
        {
            element.SetValue(HighlightEditableCellsProperty, value);
        }

        public static bool GetHighlightEditableCells(DependencyObject element)
        {
            // The property is registered as bool with a false default, so this cast always has a
            // bool to unbox.
            return (bool) element.GetValue(HighlightEditableCellsProperty);
        }

        public static void SetShowLoadingIndicatorOnBusy(DependencyObject element, bool value)
        {
            element.SetValue(ShowLoadingIndicatorOnBusyProperty, value);
        }

        public static bool GetShowLoadingIndicatorOnBusy(DependencyObject element)
        {
            return (bool) element.GetValue(ShowLoadingIndicatorOnBusyProperty);
        }

        public static void SetAutoSelectFirstRow(DependencyObject element, bool value)
        {
            element.SetValue(AutoSelectFirstRowProperty, value);
        }

        public static bool GetAutoSelectFirstRow(DependencyObject element)
        {
            return (bool) element.GetValue(AutoSelectFirstRowProperty);
        }

        public static void SetAutoBindContextMenuCellValueToCopyCellvalueCommand(DependencyObject element, bool value)
        {
            element.SetValue(AutoBindContextMenuCellValueToCopyCellvalueCommandProperty, value);
        }

        public static bool GetAutoBindContextMenuCellValueToCopyCellvalueCommand(DependencyObject element)
        {
            return (bool) element.GetValue(AutoBindContextMenuCellValueToCopyCellvalueCommandProperty);
        }

        public static void SetUseAsyncOperationStateNotifier(DependencyObject element, bool value)
        {
            element.SetValue(UseAsyncOperationStateNotifierProperty, value);
        }

        public static bool GetUseAsyncOperationStateNotifier(DependencyObject element)
        {
            return (bool) element.GetValue(UseAsyncOperationStateNotifierProperty);
        }

        public static void SetUseColumnGeneration(DependencyObject element, bool value)
        {
            element.SetValue(UseColumnGenerationProperty, value);
        }

        public static bool GetUseColumnGeneration(DependencyObject element)
        {
            return (bool) element.GetValue(UseColumnGenerationProperty);
        }

        public static void SetUseSelectionSynchronization(DependencyObject element, bool value)
        {
            element.SetValue(UseSelectionSynchronizationProperty, value);
        }

        public static bool GetUseSelectionSynchronization(DependencyObject element)
        {
            return (bool) element.GetValue(UseSelectionSynchronizationProperty);
        }

        /// <summary>
        /// Resolves the highlight colour at the moment the property becomes true, not on each use.
        /// </summary>
        private static void HighlightEditableCellsChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            if (e is GridControl gridControl)
            {
                if ((bool) args.NewValue)
                {
                    // The resource under WawiColors.EditableCellColor must resolve from the grid's
                    // place in the element tree to a Color. Its value is copied into a new brush,
                    // so the highlight keeps that colour until the property is toggled off and on
                    // again.
                    var brush = new SolidColorBrush((Color) gridControl.TryFindResource(
                        WawiColors.EditableCellColor));
                    gridControl.AttachBehaviorToControl(new EditableCellHighlightBehavior {HighlightBrush = brush});
                }
                else
                {
                    // Detaching is keyed only by the behavior type, not by the instance that was
                    // attached earlier.
                    gridControl.DetachBehaviorFromControl<GridControl, EditableCellHighlightBehavior>();
                }
            }
        }

        private static void ShowLoadingIndicatorOnBusyChanged(DependencyObject e,
            DependencyPropertyChangedEventArgs args)
        {
            if (e is GridControl gridControl)
            {
                if ((bool) args.NewValue)
                {
                    // Each switch to true creates a fresh behavior instance rather than reusing an
                    // earlier one.
                    gridControl.AttachBehaviorToControl(new ShowLoadingIndicatorOnBusyBehavior());
                }
                else
                {
                    gridControl.DetachBehaviorFromControl<GridControl, ShowLoadingIndicatorOnBusyBehavior>();
                }
            }
        }

        private static void AutoSelectFirstRowChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            if (e is GridControl gridControl)
            {
                if ((bool) args.NewValue)
                {
                    // A new AutoSelectFirstRowBehavior is attached on each change to true.
                    gridControl.AttachBehaviorToControl(new AutoSelectFirstRowBehavior());
                }
                else
                {
                    // Removal is by type, mirroring the other callbacks.
                    gridControl.DetachBehaviorFromControl<GridControl, AutoSelectFirstRowBehavior>();
                }
            }
        }

        private static void AutoBindContextMenuCellValueToCopyCellvalueCommandChanged(DependencyObject e,
            DependencyPropertyChangedEventArgs args)
        {
            if (e is GridControl gridControl)
            {
                if ((bool) args.NewValue)
                {
                    // Each change to true attaches a new menu-binding behavior instance.
                    gridControl.AttachBehaviorToControl(new GridControlViewCellMenuBindingBehavior());
                }
                else
                {
                    gridControl.DetachBehaviorFromControl<GridControl, GridControlViewCellMenuBindingBehavior>();
                }
            }
        }

        private static void UseAsyncOperationStateNotifierChanged(DependencyObject e,
            DependencyPropertyChangedEventArgs args)
        {
            if (e is GridControl gridControl)
            {
                if ((bool) args.NewValue)
                {
                    // Once this behavior is attached, the grid's AsyncOperationStarted and
                    // AsyncOperationCompleted events reach the data source of the list view model.
                    gridControl.AttachBehaviorToControl(new ListViewAsyncOperationBehavior());
                }
                else
                {
                    gridControl.DetachBehaviorFromControl<GridControl, ListViewAsyncOperationBehavior>();
                }
            }
        }

        private static void UseColumnGenerationChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            if (e is GridControl gridControl)
            {
                if ((bool) args.NewValue)
                {
                    // A new column-generation behavior is created on each change to true.
                    gridControl.AttachBehaviorToControl(new ListViewColumnGenerationBehavior());
                }
                else
                {
                    gridControl.DetachBehaviorFromControl<GridControl, ListViewColumnGenerationBehavior>();
                }
            }
        }

        private static void UseSelectionSynchronizationChanged(DependencyObject e,
            DependencyPropertyChangedEventArgs args)
        {
            if (e is GridControl gridControl)
            {
                if ((bool) args.NewValue)
                {
                    // Once attached, this behavior is the component that carries out the selection
                    // requests on this grid.
                    gridControl.AttachBehaviorToControl(new GridControlSelectionBehavior());
                }
                else
                {
                    // Detaching by type removes the selection behavior regardless of which
                    // instance was attached.
                    gridControl.DetachBehaviorFromControl<GridControl, GridControlSelectionBehavior>();
                }
            }
        }
    }
}
