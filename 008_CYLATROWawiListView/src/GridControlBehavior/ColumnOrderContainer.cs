using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Shared.Extensions;
namespace CYLATRO.Wawi.ListView.GridControlBehavior;

/// <summary>
/// Keeps grid columns in a linked list so columns can be inserted at a wished index while later
/// ones move back.
/// </summary>
internal sealed class ColumnOrderContainer
{
   private readonly LinkedList< GridColumnBase > _columns = new LinkedList< GridColumnBase >();

   public ColumnOrderContainer( IList< PropertyInfo > itemProperties, GridColumnCollection columnCollection )
   {
      foreach ( var property in itemProperties )
      {
         var column = columnCollection.GetColumnByFieldName( property.Name );
         if ( column != null )
         {
            _columns.AddLast( column );
         }
      }
   }

   /// <summary>
   /// Reordert die Columns basierend auf dem <see cref="ListViewColumnSettingsAttribute"/>
   /// </summary>
   /// <param name="itemProperties"></param>
   /// <param name="columnCollection"></param>
   public void ReorderByPropertyAttribute( IList< PropertyInfo > itemProperties, GridColumnCollection columnCollection )
   {
      foreach ( var prop in itemProperties )
      {
         // 9999 marks an attribute without a visible index; those properties keep their current
         // position.
         var visibleIndexProperty = prop.GetCustomAttributeValueOrDefault< ListViewColumnSettingsAttribute, int >( dv => dv.VisibleIndex, 9999 );
         var column = columnCollection.GetColumnByFieldName( prop.Name );
         if ( column != null && visibleIndexProperty != 9999 )
         {
            AddColumnAt( visibleIndexProperty, column );
         }
      }
   }

   /// <summary>
   /// Reordert die Columns basierend auf deren Definition im XAML-Markup
   /// </summary>
   /// <param name="columnCollection"></param>
   public void ReorderByXamlDefinition( GridColumnCollection columnCollection )
   {
      foreach ( var column in columnCollection )
      {
         var visibleIndex = (int?)column.GetValue( ColumnDefaultSettings.DefaultVisibleIndexProperty );
         if ( visibleIndex.HasValue )
         {
            AddColumnAt( visibleIndex.Value, column );
         }
      }
   }

   /// <summary>
   /// fügt eine Spalte im Wunschindex ein. Alle folgenden Spalten werden nach hinten verschoben.
   /// Klappt nur, wenn zuvor via <see cref="ReorderByPropertyAttribute(System.Collections.Generic.IList{System.Reflection.PropertyInfo},DevExpress.Xpf.Grid.GridColumnCollection)"/> alle
   /// vorhandenen Spalten gemäß ihres <see cref="ListViewColumnSettingsAttribute"/> eingefügt wurden (dies ist der Fall bei XML/CSV auslesen)
   /// </summary>
   /// <param name="wishIndex"></param>
   /// <param name="column"></param>
   internal void AddColumnAt( int wishIndex, GridColumnBase column )
   {
      column.ArgumentNotNull( nameof(column) );
      wishIndex.ArgumentNonNegative( nameof(wishIndex) );

      // A column already in the list is taken out first so the same column is never held twice.
      if ( _columns.Find( column ) != null ) //wenn die column bereits existiert...
      {
         _columns.Remove( column );
         AddColumnAt( wishIndex, column ); //.. einfach remove und readd
         return;
      }

      var node = _columns.First;
      var index = 0;
      // The walk stops on the node at the wished index, e.g. wish 2 on five columns stops on the
      // third node, so the column is inserted before it.
      if ( node != null && wishIndex > 0 )
      {
         while ( node.Next != null && index < wishIndex )
         {
            index++;
            node = node.Next;
         }
      }

      // Only reached on an empty list, where appending and inserting at the front are the same.
      if ( node == null ) //ganz vorne, auch weil die Liste evtl. gerade gecleared wurde
      {
         _columns.AddLast( column );
         return;
      }

      // When the list ends before the wished index, the column is appended at the end.
      if ( index < wishIndex ) //zu weit hinten
      {
         _columns.AddAfter( node, column );
      } 
      else
      {
         _columns.AddBefore( node, column ); //irgendwo in der Mitte
      }
   }

   internal IList< GridColumnBase > GetColumnsOrdered() => _columns.ToList();
}
