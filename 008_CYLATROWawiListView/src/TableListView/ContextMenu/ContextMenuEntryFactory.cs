/*
 * Builds the DevExpress bar items that make up a table list view's context menu. The fixed entries
 * (copy rows, copy cell value and CSV export) are wired to commands from the view model's
 * TableListViewCommands, with the control itself as CommandParameter, so each command acts on that
 * control. Caller-supplied ContextMenuCustomization trees become buttons, separators, headers and
 * submenus through a recursive walk, and an ItemsSource collection becomes one button per element.
 * Grouping entries are not built here; they are removed by name through actions the caller
 * applies. Every builder creates new bar items on each call.
 */
namespace CYLATRO.Wawi.ListView.TableListView.ContextMenu;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Contracts.Ui;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.ListView.Properties;
using Action = System.Action;

internal sealed class ContextMenuEntryFactory
{
    /// <summary>
    /// Returns a separator, then copy-rows, then copy-cell-value, in that order, so the copy group
    /// is set off from the entries placed before it.
    /// </summary>
    public ICollection<BarItem> CreateCopyContextMenuEntires(
        TableListViewControl tableListViewControl,
        ITableListViewModel tableListViewModel)
    {
        var barItems = new List<BarItem>();

        var barItemSeparator = new BarItemSeparator();
        var barButtonItemCopySelectedRows =
            this.CreateCopyRowAction(tableListViewControl, tableListViewModel);
        var barButtonItemCopyCellValue = this.CreateCopyCellValueAction(tableListViewControl, tableListViewModel);

        barItems.Add(barItemSeparator);
        barItems.Add(barButtonItemCopySelectedRows);
        barItems.Add(barButtonItemCopyCellValue);

        return barItems;
    }

    /// <summary>
    /// This is an iterator, so nothing is created until the caller enumerates it. Each enumeration
    /// yields two fresh removal actions naming the built-in grouping items.
    /// </summary>
    public IEnumerable<IBarManagerControllerAction> GetRemoveGroupingFunctions()
    {
        yield return new RemoveBarItemAndLinkAction { ItemName = "ItemGroupBox" };
        yield return new RemoveBarItemAndLinkAction { ItemName = "ItemGroupColumn" };
    }
    
    /// <summary>
    /// Copies the recursive build into a new List. The top-level customizations are used as given;
    /// only nested children are filtered by Action.
    /// </summary>
    internal IList<BarItem> CreateContextMenuEntries(List<ContextMenuCustomization> customizationsToCreate)
    {
        return this.CreateBarItems(customizationsToCreate).ToList();
    }
    
    /// <summary>
    /// Packs the name and the selection count into a CellContextMenuHeaderViewModel, which the
    /// given template renders as the header's content.
    /// </summary>
    internal BarItem CreateCellContextMenuHeader(
        string tableItemDisplayName,
        int selectedItemsCount,
        DataTemplate cellContextMenuHeaderTemplate)
    {
        var contentData = new CellContextMenuHeaderViewModel
        {
            TableItemDisplayName = tableItemDisplayName,
            AmountOfItemsSelected = selectedItemsCount
        };
        
        var cellContextMenuHeaderBarItem = new BarItemMenuHeader
        {
            Content = contentData,
            ContentTemplate = cellContextMenuHeaderTemplate
        };

        return cellContextMenuHeaderBarItem;
    }

    /// <summary>
    /// Recursive walk. A customization with an ItemsSource always becomes a submenu, even when the
    /// source is empty. Otherwise its Add children are built first, and the result decides the
    /// shape: at least one built child gives a submenu, and none gives a leaf built from the item's
    /// own type. Example: children [Add Entry A, non-Add Entry B] produce a submenu holding only A;
    /// if both children were non-Add, the item would become a plain entry.
    /// </summary>
    private IList<BarItem> CreateBarItems(IList<ContextMenuCustomization> customizationsToCreate)
    {
        // Returns early on empty input, which is also where the recursion ends at leaves.
        if (customizationsToCreate.Any() is false)
        {
            return new List<BarItem>();
        }

        var barItems = new List<BarItem>();

        foreach (var item in customizationsToCreate)
        {
            // ItemsSource and ChildItems are exclusive: setting both throws NotSupportedException
            // instead of choosing one.
            if (item.ItemsSource is not null)
            {
                if (item.ChildItems.Any() is true)
                {
                    throw new NotSupportedException("ChildItems-Collection kann nicht zusammen mit ItemsSource verwendet werden.");
                }
                
                // Wenn die LOs in einer ItemsSource-Collection hinterlegt wurden, werden hier die entsprechenden Custom-Controls (in dem fall button for CommandViewModels)  erstellt
                
                // wenn es sich um CommandViewModels handelt (also ItemsSource mit CommandViewModels gesetzt ist), wird das eigene Control verwendet.
                var barItemChildItems = new List<BarItem>();

                foreach (var item2 in item.ItemsSource)
                {
                    var barSubItem = this.CreateBarSubItemFromUnknownObject(item2, item);
                    barItemChildItems.Add(barSubItem);
                }

                barItems.Add(this.CreateBarSubItemWithChilds(item, barItemChildItems));
            }
            else
            {
                // Any child whose Action is not Add is dropped at this point.
                var barItemChildItems = this.CreateBarItems(
                    item.ChildItems.Where(x => x.Action == ContextMenuCustomizationAction.Add).ToList());

                if (barItemChildItems.Any())
                {
                    var barSubItem = this.CreateBarSubItemWithChilds(item, barItemChildItems);
                    barItems.Add(barSubItem);
                }
                else
                {
                    var barItem = this.CreateBarItem(item);
                    barItems.Add(barItem);
                }
            }
        }

        return barItems;
    }
    
    /// <summary>
    /// A CommandViewModel element supplies its own content and command and passes itself as the
    /// parameter. Any other element is shown through the customization's ItemTemplate and shares
    /// that customization's single Command; the elements are told apart only because
    /// CommandParameter is the element itself.
    /// </summary>
    private BarButtonItem CreateBarSubItemFromUnknownObject(object item, ContextMenuCustomization contextMenuCustomization)
    {
        if (item is CommandViewModel viewModel)
        {
            return new BarButtonItem
            {
                Content = viewModel.CommandContent,
                Command = viewModel.Command,
                CommandParameter = viewModel
            };
        }

        // custom controls that were passed by ItemsSource, but do not inherit from commandmodel
        return new BarButtonItem
        {
            Content = item,
            ContentTemplate = contextMenuCustomization.ItemTemplate,
            Command = contextMenuCustomization.Command,
            CommandParameter = item
        };
    }

    /// <summary>
    /// Only Entry uses the command, the parameter and the key gesture. Header keeps just Content,
    /// Separator uses nothing, and any other type value throws ArgumentOutOfRangeException.
    /// </summary>
    private BarItem CreateBarItem(ContextMenuCustomization contextMenuCustomization)
    {
        switch (contextMenuCustomization.ContextMenuCustomizationType)
        {
            case ContextMenuCustomizationType.Entry:
                var barButtonItem = new BarButtonItem
                {
                    Content = contextMenuCustomization.Content,
                    Command = contextMenuCustomization.Command,
                    CommandParameter = contextMenuCustomization.CommandParameter,
                    KeyGesture = contextMenuCustomization.KeyGesture,
                    ShowKeyGesture = contextMenuCustomization.ShowKeyGesture
                };

                return barButtonItem;
            case ContextMenuCustomizationType.Separator:
                return new BarItemSeparator();
            case ContextMenuCustomizationType.Header:
                var barMenuItemHeader = new BarItemMenuHeader { Content = contextMenuCustomization.Content };
                return barMenuItemHeader;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Children are appended in the order given, so the menu order follows the customization list.
    /// </summary>
    private BarSubItem CreateBarSubItemWithChilds(
        ContextMenuCustomization contextMenuCustomization,
        IEnumerable<BarItem> potentialChildItems)
    {
        var barSubItem = new BarSubItem
        {
            Content = contextMenuCustomization.Content
        };

        foreach (var childItem in potentialChildItems)
        {
            barSubItem.Items.Add(childItem);
        }

        return barSubItem;
    }

    /// <summary>
    /// Produces a separator plus an Export submenu whose only entry runs ExportToCsvCommand on this
    /// control.
    /// </summary>
    internal ICollection<BarItem> CreateExportContextMenuEntries(
        TableListViewControl tableListViewControl,
        ITableListViewModel tableListViewModel)
    {
        var barItemSeparator = new BarItemSeparator();

        var barsubItemExportTable = new BarSubItem { Content = ListViewResources.Export };
        var barButtonItemExportTable = new BarButtonItem
        {
            Content = ListViewResources.ExportToCSV,
            Command = tableListViewModel.TableListViewCommands.ExportToCsvCommand,
            CommandParameter = tableListViewControl
        };

        barsubItemExportTable.Items.Add(barButtonItemExportTable);

        return new List<BarItem>
        {
            barItemSeparator,
            barsubItemExportTable
        };
    }
    
    /// <summary>
    /// Creates a new separator on every call rather than returning a shared instance.
    /// </summary>
    internal BarItemSeparator CreateSeparator()
    {
        return new BarItemSeparator();
    }
    
    /// <summary>
    /// This entry carries Ctrl+C as its key gesture; the copy-rows entry has no gesture.
    /// </summary>
    private BarButtonItem CreateCopyCellValueAction(
        TableListViewControl tableListViewControl,
        ITableListViewModel tableListViewModel)
    {
        var barButtonItem = new BarButtonItem { Name = "CopyCurrentCellValueToClipboard" };
        barButtonItem.Content = ListViewResources.ListView_ContextMenu_CopySelectedCellValueToClipboard;
        barButtonItem.KeyGesture = new KeyGesture(Key.C, ModifierKeys.Control);

        barButtonItem.Command = tableListViewModel.TableListViewCommands.CopyCellValueCommand;
        barButtonItem.CommandParameter = tableListViewControl;
        
        return barButtonItem;
    }
    
    private BarButtonItem CreateCopyRowAction(
        TableListViewControl tableListViewControl,
        ITableListViewModel tableListViewModel)
    {
        var barButtonItem = new BarButtonItem { Name = "CopyCurrentRowToClipboard" };
        barButtonItem.Content = ListViewResources.ListView_ContextMenu_CopySelectedRowsToClipboard;
        barButtonItem.Command = tableListViewModel.TableListViewCommands.CopySelectedRowsCommand;
        barButtonItem.CommandParameter = tableListViewControl;

        return barButtonItem;
    }
}
