/*
 * Adds an Export submenu with a CSV entry to the grid view's context menu, wiring the entry to the
 * view model's ExportToCsvCommand. Menu texts are read from resources when the data context
 * attaches. The menu handler needs that context and throws DataContextNullException when it is
 * missing.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Mvvm;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Properties;

namespace CYLATRO.Wawi.ListView.GridViewBehavior;

/// <summary>
/// Behavior für die GridView-Klasse, sodass diese in die Export-Funktionalität eingebunden wird.
/// </summary>
internal sealed class ActivateListExportBehavior : BehaviorWithDataContextBase< GridDataViewBase, IListViewModel>
{
   private string _exportLocalization;
   private string _exportToCsvLocalization;

   /// <inheritdoc />
   protected override void SubscribeForEvents( GridDataViewBase control )
   {
      base.SubscribeForEvents( control );
      // Removing before adding keeps a repeated subscription from registering the handler twice,
      // which would add the submenu twice.
      control.ShowGridMenu -= AssociatedObjectOnShowGridMenu;
      control.ShowGridMenu += AssociatedObjectOnShowGridMenu;
   }

   /// <inheritdoc />
   protected override void UnsubscribeFromEvents( GridDataViewBase control )
   {
      base.UnsubscribeFromEvents( control );
      control.ShowGridMenu -= AssociatedObjectOnShowGridMenu;
   }

   private void AssociatedObjectOnShowGridMenu( object sender, GridMenuEventArgs e )
   {
      if ( AssociatedDataContext == null )
         throw new DataContextNullException( "DataContext has not been set. Consider Binding your GridControl / Container to an instance of IListViewModel controlled by an IListViewController<T>" );

      var separator = new BarItemSeparator()
      {
      };

      var exportSubmenu = new BarSubItem()
      {
         Content = _exportLocalization
      };

      // The command receives the view itself as its parameter, so the export works on the grid
      // whose menu was opened.
      var csvExport = new BarButtonItem()
      {
         Content = _exportToCsvLocalization,
         Command = AssociatedDataContext.ListViewCommands.ExportToCsvCommand,
         CommandParameter = AssociatedObject
      };

      exportSubmenu.Items.Add( csvExport );

      // The separator is added before the submenu, so it precedes the export entry in the
      // customizations.
      e.Customizations.Add( separator );
      e.Customizations.Add( exportSubmenu );
   }

   
   /// <inheritdoc />
   protected override void OnDataContextAttached( IListViewModel attachedContext )
   {
      InitializeLocalizations();
   }
   
   private void InitializeLocalizations()
   {
      // Until a data context attaches, these fields stay null and the menu items show no text.
      _exportLocalization = ListViewResources.Export;
      _exportToCsvLocalization = ListViewResources.ExportToCSV;
   }

   
   /// <inheritdoc />
   protected override void OnDataContextDetached( IListViewModel detachedContext )
   {
   }
}
