/*
 * Extends the grid so that layout serialization saves and restores only format-condition
 * properties, an edited value is posted when its editor loses focus, the current item becomes the
 * selection when nothing is selected, and a newly selected item is scrolled into view once.
 */
using System.Windows;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Serialization;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Editors;

namespace CYLATRO.Wawi.ListView.TableListView;

internal sealed class WawiGridControl : GridControl
{
	public WawiGridControl()
	{
		DXSerializer.AddShouldSerializeCollectionItemHandler(this, DXSerializationHandler.HandleShouldSerializeCollection);
		DXSerializer.AddAllowPropertyHandler(this, DXSerializationHandler.HandleAllowProperty);
		SelectionChanged += HandleSelectionChanged;
		this.CurrentItemChanged += HandleCurrentItemChanged;
		Loaded += HandleLoaded;
	}

	private void HandleLoaded(object sender, RoutedEventArgs e)
	{
		((TableView)View).ShownEditor += OnViewShownEditor;
	}

	/// <summary>
	/// Each shown editor gets a LostFocus handler that removes itself after its first call.
	/// </summary>
	private void OnViewShownEditor(object sender, RoutedEventArgs e)
	{
		if (View.ActiveEditor is { } editor)
		{
			editor.LostFocus += OnViewActiveEditorLostFocus;
		}
	}

	private void OnViewActiveEditorLostFocus(object sender, RoutedEventArgs e)
	{
		if (sender is BaseEdit editor)
		{
			// Unsubscribing first keeps the handler to one call per shown editor; PostEditor then
			// commits the edited value.
			editor.LostFocus -= OnViewActiveEditorLostFocus;
			View.PostEditor();
		}
	}

	private void HandleCurrentItemChanged(object? sender, CurrentItemChangedEventArgs e)
	{
		// Fills only an empty selection, so an existing selection is kept when the current item
		// moves.
		if (e.NewItem is not null and var newItem && SelectedItem is null)
		{
			SelectedItem = newItem;
		}
	}

	private void HandleSelectionChanged(object? sender, GridSelectionChangedEventArgs e)
	{
		// Remembering the last scrolled item avoids scrolling again when SelectionChanged fires
		// while SelectedItem stays the same, for example when more rows are added to the
		// selection.
		if (SelectedItem is { } selectedItem && _lastScrolledItem != selectedItem)
		{
			_lastScrolledItem = selectedItem;
			View.ScrollIntoView(selectedItem);
		}
	}

	protected override bool ShouldSerializeProperty(DependencyProperty dp)
	{
		// Everything except format-condition properties is left out of serialization.
		return DXSerializationHandler.IsFormatConditionProperty(dp);
	}

	protected override bool OnDeserializeAllowProperty(AllowPropertyEventArgs e)
	{
		// Marking the event handled makes this the final decision for each property being
		// restored.
		e.Allow = DXSerializationHandler.IsFormatConditionProperty(e);
		e.Handled = true;
		return e.Allow;
	}

	private object? _lastScrolledItem = null;
}
