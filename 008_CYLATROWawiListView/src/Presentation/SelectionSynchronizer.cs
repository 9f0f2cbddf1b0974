/*
 * Keeps a typed view of the list's selection and routes selection requests to the UI. Requests for
 * first, last, all, none or specific items become ItemSelectionRequestEventArgs. They are raised
 * on RequestChangeItemSelection when something subscribes; with no subscriber they are queued for
 * later retrieval, and Select and UnSelectAll also apply the selection locally. When a selection
 * arrives through SynchronizeWith, AssignSelectedObjects stores the objects, filters those of type
 * TItem, and raises property and ItemSelectionChanged notifications.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal sealed class SelectionSynchronizer<TItem> : SelectionSynchronizerBase,
														 ISelectionSynchronizer<TItem>
		where TItem : class, INotifyPropertyChanged
	{
		public event EventHandler<ItemSelectionRequestEventArgs>? RequestChangeItemSelection;
		/// <summary>
		/// Returns the live queue rather than a copy, so its contents change as requests are queued
		/// or cleared.
		/// </summary>
		public IReadOnlyCollection<ItemSelectionRequestEventArgs> GetUnhandledSelectionRequests()
		{
			return _unhandledSelectionRequests;
		}
		public void ClearUnhandledQueue()
		{
			_unhandledSelectionRequests.Clear();
		}

		public event EventHandler<ItemSelectionChangedEventArgs<TItem>>? ItemSelectionChanged;

		public SelectionSynchronizer()
		{
			_selectedItems = new List<TItem>();
		}

		private void RaiseRequestChangeItemSelection(ItemSelectionRequestEventArgs e)
		{
			RequestChangeItemSelection?.Invoke(this, e);
		}

		protected override void AssignSelectedObjects(IReadOnlyList<object> oldSelectedObjects,
													  IReadOnlyList<object> newSelectedObjects)
		{
			// The old items are captured before reassignment so the event carries both states.
			// Objects of other types stay in SelectedObjects but are dropped from SelectedItems.
			// For example, a new selection of one TItem and one string gives two SelectedObjects
			// and one SelectedItem.
			IReadOnlyList<TItem> oldSelectedItems = _selectedItems;
			_selectedObjects = newSelectedObjects;
			_selectedItems = newSelectedObjects.OfType<TItem>().ToList();

			RaisePropertiesChanged(nameof(SelectedObjects), nameof(SelectedItems));

			RaiseItemSelectionChanged(new ItemSelectionChangedEventArgs<TItem>(oldSelectedItems,
																			   SelectedItems));
		}
		private void RaiseItemSelectionChanged(ItemSelectionChangedEventArgs<TItem> e)
		{
			ItemSelectionChanged?.Invoke(this, e);
		}

		public IReadOnlyList<TItem> SelectedItems
		{
			get => _selectedItems;
			[MemberNotNull(nameof(_selectedItems))]
			private set => SetField(ref _selectedItems, value);
		}

		/// <summary>
		/// Any subscriber on RequestChangeItemSelection counts as a connected UI, and
		/// SendSelectionRequest uses this to choose between raising and queuing.
		/// </summary>
		private bool IsUiConnected => null != RequestChangeItemSelection;

		public void SelectLast()
		{
			// First, last and all are only raised or queued, with no local fallback, because this
			// class holds no item list to pick from.
			var selectionRequest = new ItemSelectionRequestEventArgs(SelectionMethod.Last);
			_ = SendSelectionRequest(selectionRequest);
		}

		/// <summary>
		/// Unlike the other requests, this one bypasses SendSelectionRequest. It is neither queued
		/// nor applied locally, so it has no effect when no UI listens.
		/// </summary>
		public void SelectItemByVisibleFieldValue(string idFieldName, object value)
		{
			RaiseRequestChangeItemSelection(new ItemSelectionRequestEventArgs(SelectionMethod.Specific, idFieldName, value));
		}

		public void SelectAll()
		{
			var selectionRequest = new ItemSelectionRequestEventArgs(SelectionMethod.All);
			_ = SendSelectionRequest(selectionRequest);
		}

		public void SelectFirst()
		{
			var selectionRequest = new ItemSelectionRequestEventArgs(SelectionMethod.First);
			_ = SendSelectionRequest(selectionRequest);
		}

		public void Select(IReadOnlyList<object> items)
		{
			items.ArgumentNotNull(nameof(items));

			var selectionRequest = new ItemSelectionRequestEventArgs(SelectionMethod.Specific, items);

			if (!SendSelectionRequest(selectionRequest))
			{
				// Without a UI the request is queued and also applied locally. The items are
				// copied because the stored selection would otherwise share the caller's list.
				SynchronizeWith(new List<object>(items));
			}
		}
		private bool SendSelectionRequest(ItemSelectionRequestEventArgs selectionRequest)
		{
			if (IsUiConnected)
			{
				RaiseRequestChangeItemSelection(selectionRequest);

				return true;
			}

			_unhandledSelectionRequests.Enqueue(selectionRequest);
			return false;
		}

		public void UnSelectAll()
		{
			var selectionRequest = new ItemSelectionRequestEventArgs(SelectionMethod.None);
			if (!SendSelectionRequest(selectionRequest))
			{
				// With no UI, an empty selection is applied locally; this still raises
				// ItemSelectionChanged with the previous items as the old state.
				SynchronizeWith([]);
			}
		}

		private IReadOnlyList<TItem> _selectedItems;
		private readonly Queue<ItemSelectionRequestEventArgs> _unhandledSelectionRequests = [];
	}
}
