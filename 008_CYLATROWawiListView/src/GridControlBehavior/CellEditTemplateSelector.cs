/*
 * Decides whether a grid cell may be edited by binding the cell container's CellEditableProperty
 * to a flag on the row object, while always handing back the base class template. For each
 * EditGridCellData it uses reflection to find the row property named by the column's field name.
 * It then picks the flag source in a fixed order: the ListViewColumnEditableAttribute's
 * ColumnName, then the row's own IsEditable, then IsEditable on the property's value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal sealed class CellEditTemplateSelector : DataTemplateSelector
{
   public override DataTemplate SelectTemplate( object item, DependencyObject container )
   {
      if ( item is EditGridCellData gridCellData )
      {
         var fieldName = gridCellData.Column.FieldName;

         var type = gridCellData.Row?.GetType();
         if ( type == null )
            return base.SelectTemplate( item, container );

         var property = type.GetProperty( fieldName );
         if ( property == null )
            return base.SelectTemplate( item, container );

         // The attribute wins over both interface checks, so a row implementing
         // IListViewRowEditable still binds to the named column when the property carries the
         // attribute.
         var customAttribute = property.GetCustomAttributeValueOrDefault<ListViewColumnEditableAttribute, ListViewColumnEditableAttribute?>( gc => gc );
         if ( customAttribute != null )
         {
            var binding = CreateBinding( customAttribute.ColumnName, gridCellData.Row! );
            BindingOperations.SetBinding( container, CellEditableSetting.CellEditableProperty, binding );
         }
         else
         {
            if ( typeof( IListViewRowEditable ).IsAssignableFrom( type ) )
            {
               var binding = CreateBinding( "IsEditable", gridCellData.Row! );
               BindingOperations.SetBinding( container, CellEditableSetting.CellEditableProperty, binding );
            }
            else if ( typeof( IListViewRowEditable ).IsAssignableFrom( property.PropertyType ) )
            {
               // Nested path: for a field Price whose type implements the interface, the path
               // becomes Price.IsEditable, resolved against the row.
               var binding = CreateBinding( $"{fieldName}.IsEditable", gridCellData.Row! );
               BindingOperations.SetBinding( container, CellEditableSetting.CellEditableProperty, binding );
            }
         }
      }

      return base.SelectTemplate( item, container );
   }

   /// <summary>
   /// FallbackValue false means a path that cannot be resolved leaves the cell not editable; OneWay
   /// because the flag is only read, never written back.
   /// </summary>
   private static Binding CreateBinding( string columnName, object row ) => new()
   {
      Path = new PropertyPath( columnName ),
      Source = row,
      FallbackValue = false,
      Mode = BindingMode.OneWay
   };
}
