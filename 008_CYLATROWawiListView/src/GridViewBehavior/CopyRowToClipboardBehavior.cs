/*
 * Adds copy-row and copy-cell entries to the context menu of a TableView or TreeListView and
 * writes the readable values to the clipboard. Subscribing looks up the
 * DefaultUnreadableContentCellTemplate resource, which both copy handlers later pass to the grid's
 * readable-value extensions. The handlers therefore rely on SubscribeForEvents having run first.
 * Both entries are enabled only for users granted AdvBM_Excel_Benutzen, and copying rows also
 * needs at least one selected row. Numeric cell values go through ClipboardValueFormatter before
 * being written.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.ListView.Clipboard;
using CYLATRO.Wawi.ListView.GridControlBehavior;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.WPF.Clipboard;

namespace CYLATRO.Wawi.ListView.GridViewBehavior;

internal sealed class CopyRowToClipboardBehavior : BehaviorBase<GridDataViewBase>
{
   private readonly ISafeClipboardWriter _safeClipboard;
   private readonly IUserAccountService _userAccountService;
   private ControlTemplate? _defaultUnreadableContentCellTemplate;

   /// <inheritdoc />
   public CopyRowToClipboardBehavior()
   {
      // The writer and the user account service are created once per behavior instance; the
      // service comes from the dependency resolver.
      _safeClipboard = new SafeClipboardWriter( new ClipboardService() );
      _userAccountService = this.GetDependencyResolver().GetInstance<IUserAccountService>();
   }

   /// <inheritdoc />
   protected override void OnFirstHookUp( GridDataViewBase target )
   {
   }

   /// <inheritdoc />
   protected override void SubscribeForEvents( GridDataViewBase control )
   {
      base.SubscribeForEvents( control );
      AttachHideContentCellTemplate( control );
      control.ShowGridMenu -= AssociatedObjectOnShowGridMenu;
      control.ShowGridMenu += AssociatedObjectOnShowGridMenu;
   }

   private void AttachHideContentCellTemplate( GridDataViewBase control )
   {
      // Other view types throw, and a missing resource throws as well, so attaching fails at once
      // instead of when a user copies.
      if ( control is not (TableView or TreeListView) ) throw new NotImplementedException();
      var dataControl = control.DataControl;
      _defaultUnreadableContentCellTemplate = dataControl.TryFindResource( "DefaultUnreadableContentCellTemplate" ) as ControlTemplate;
      if ( _defaultUnreadableContentCellTemplate == null )
         throw new ResourceReferenceKeyNotFoundException( "DefaultUnreadableContentCellTemplate wurde nicht gefunden", "DefaultUnreadableContentCellTemplate" );
   }

   /// <inheritdoc />
   protected override void UnsubscribeFromEvents( GridDataViewBase control )
   {
      base.UnsubscribeFromEvents( control );
      control.ShowGridMenu -= AssociatedObjectOnShowGridMenu;
   }

   private void AssociatedObjectOnShowGridMenu( object sender, GridMenuEventArgs e )
   {
      var separator = new BarItemSeparator();
      var copyRowMenuItem = CreateCopyRowAction();
      var copyCellMenuItem = CreateCopyCellValueAction();

      e.Customizations.Add( separator );
      e.Customizations.Add( copyRowMenuItem );
      e.Customizations.Add( copyCellMenuItem );
   }

   private IBarManagerControllerAction CreateCopyCellValueAction()
   {
      // The Ctrl+C gesture is assigned to this item, and unlike the row entry its enabled state
      // depends only on the user's right.
      var copyCellMenuItem = new BarButtonItem() { Name = "CopyCurrentCellValueToClipboard", Content = ListViewResources.ListView_ContextMenu_CopySelectedCellValueToClipboard, KeyGesture = new KeyGesture(Key.C, ModifierKeys.Control) , IsEnabled = _userAccountService.AuthorizeCurrentUser(BenutzerRecht.AdvBM_Excel_Benutzen) };
      copyCellMenuItem.ItemClick += HandleCopyCellValueClicked;
      return copyCellMenuItem;
   }

   private IBarManagerControllerAction CreateCopyRowAction()
   {
      var copyMenuItem = new BarButtonItem() { Name = "CopyCurrentRowToClipboard", Content = ListViewResources.ListView_ContextMenu_CopySelectedRowsToClipboard};
      // The row count is read when the menu opens, so the enabled state reflects the selection at
      // that moment.
      var rowCount = GetCurrentRowCount();
      copyMenuItem.IsEnabled = IsCopyRowActionEnabled(_userAccountService.AuthorizeCurrentUser(BenutzerRecht.AdvBM_Excel_Benutzen), rowCount);
      copyMenuItem.ItemClick += HandleCopyRowClicked;
      return copyMenuItem;
   }

   /// <summary>
   /// Both conditions must hold: a permitted user with zero selected rows gets a disabled entry.
   /// </summary>
   internal static bool IsCopyRowActionEnabled( bool isExportAllowed, int selectedRowCount ) => isExportAllowed && selectedRowCount > 0;

   /// <summary>
   /// TreeListView is matched first; any other view that is not a GridViewBase throws.
   /// </summary>
   private int GetCurrentRowCount() => AssociatedObject switch
      {
         TreeListView tl => tl.GetSelectedRows().Count,
         GridViewBase gv => gv.GetSelectedRows().Count,
         _ => throw new NotImplementedException()
      };

   private void HandleCopyRowClicked( object sender, ItemClickEventArgs e )
   {
      // DataControl is cast to GridControl, so the behavior expects its view to sit in a
      // GridControl; a null result leaves the clipboard unchanged.
      var readableValues = ((GridControl)AssociatedObject.DataControl).GetReadableRowValues(_defaultUnreadableContentCellTemplate!); 
      if ( readableValues != null )
      {
         _safeClipboard.SetData( DataFormats.Text, readableValues );
      }
   }

   private void HandleCopyCellValueClicked( object? sender, ItemClickEventArgs e )
   {
      var dataControl = (GridControl)AssociatedObject.DataControl;     
      var readableCell = dataControl.GetReadableCellValue(_defaultUnreadableContentCellTemplate!);
      if ( readableCell != null )
      {
         // Numeric cells are put on the clipboard as plain text through SetText; anything the
         // formatter rejects, such as text with a unit, is written unchanged as Text data.
         if ( ClipboardValueFormatter.TryFormatNumericValue( readableCell, dataControl.CurrentColumn?.FieldType, dataControl.CurrentCellValue, out var numericText ) )
         {
            _safeClipboard.SetText( numericText );
         }
         else
         {
            _safeClipboard.SetData( DataFormats.Text, readableCell );
         }
      }
   }
}
