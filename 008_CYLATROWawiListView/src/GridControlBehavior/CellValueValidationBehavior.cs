/*
 * Validates edited grid cells by combining the row object's own validator with an optional
 * callback from the list view model that is the data context. SubscribeForEvents hooks
 * ValidateCell on a TableView, or on a TreeListView when the view is not a table.
 * UnsubscribeFromEvents removes the same handler, so both calls must see the same View. Each
 * handler passes the row, the column field name and the new value to ValidateCellValue. It marks
 * the cell invalid whenever the combined text differs from ValidationConstants.NoError(), and
 * shows that text as the error.
 */
using DevExpress.Xpf.Grid;
using System;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Editors;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Presentation;
using System.Linq;
using DevExpress.Data;
using DevExpress.Xpf.Grid.TreeList;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal sealed class CellValueValidationBehavior : BehaviorWithDataContextBase< GridControl, IListViewModel >
{
   /// <inheritdoc />
   protected override void SubscribeForEvents( GridControl control )
   {
      base.SubscribeForEvents( control );
      var treeViewEditor = control.View as TreeListView;
      var tableViewEditor = control.View as TableView;

      if ( tableViewEditor != null )
         tableViewEditor.ValidateCell += HandleValidateCell;
      else if ( treeViewEditor != null )
         treeViewEditor.ValidateCell += HandleValidateCellTreeViewEditor;
   }

   private void HandleValidateRow( object sender, GridRowValidationEventArgs e )
   {
      if ( e.Row != null )
      {
         var result = ValidateRowValue( e.Row );
         e.IsValid = result == ValidationConstants.NoError();
         e.ErrorContent = result;
      }
   }

   private void HandleValidateNodeTreeViewEditor( object sender, TreeListNodeValidationEventArgs e )
   {
      if ( e.Node != null )
      {
         var result = ValidateRowValue( e.Node.Content );
         e.IsValid = result == ValidationConstants.NoError();
         e.ErrorContent = result;
      }
   }

   /// <summary>
   /// Joins every error of a relaxed whole-object validation with line breaks; rows that are not
   /// ValidateableObjectBase keep the no-error value.
   /// </summary>
   private string ValidateRowValue( object rowObject )
   {
      var rowError = ValidationConstants.NoError();
      if ( rowObject is ValidateableObjectBase validateable )
      {
         rowError = string.Join( Environment.NewLine, validateable.Validator.ValidateObject( validateable, ValidationCompleteness.Relaxed ).Errors.Select( x => x.Error ) );
      }

      return rowError;
   }

   private void HandleValidateCellTreeViewEditor( object sender, TreeListCellValidationEventArgs e )
   {
      if ( e.Node != null )
      {
         // The tree list passes the node's Content as the row, so validation sees the bound data
         // object rather than the node.
         var result = ValidateCellValue( AssociatedDataContext, e.Node.Content, e.Column.FieldName, e.Value );
         e.IsValid = result == ValidationConstants.NoError();
         e.ErrorContent = result;
      }
   }

   /// <summary>
   /// Appends the view model's CellValueValidation result to the property validator's text, so both
   /// sources must return the no-error value for the cell to count as valid; a null data context or
   /// a null callback skips that second part.
   /// </summary>
   private string ValidateCellValue( IListViewModel? listViewModel, object rowObject, string fieldName, object cellValue )
   {
      var errorString = ValidationConstants.NoError();
      if ( rowObject is ValidateableObjectBase validateableObject ) 
         errorString = validateableObject.Validator.ValidateProperty( validateableObject, fieldName );

      if ( listViewModel!=null && listViewModel.CellValueValidation != null ) 
         errorString += listViewModel.CellValueValidation( rowObject, fieldName, cellValue );

      return errorString;
   }

   private void HandleValidateCell( object sender, GridCellValidationEventArgs e )
   {
      if ( e.Row != null )
      {
         var result = ValidateCellValue( AssociatedDataContext, e.Row, e.Column.FieldName, e.Value );
         e.IsValid = result == ValidationConstants.NoError();
         e.ErrorContent = result;
      }
   }

   /// <inheritdoc />
   protected override void UnsubscribeFromEvents( GridControl control )
   {
      base.UnsubscribeFromEvents( control );
      var treeViewEditor = control.View as TreeListView;
      var tableViewEditor = control.View as TableView;

      if ( tableViewEditor != null )
         tableViewEditor.ValidateCell -= HandleValidateCell;
      else if ( treeViewEditor != null )
         treeViewEditor.ValidateCell -= HandleValidateCellTreeViewEditor;
   }

   /// <inheritdoc />
   protected override void OnDataContextAttached( IListViewModel attachedContext )
   {
   }

   /// <inheritdoc />
   protected override void OnDataContextDetached( IListViewModel detachedContext )
   {
   }
}
