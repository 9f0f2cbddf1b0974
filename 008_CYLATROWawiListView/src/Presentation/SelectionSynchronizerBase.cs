/*
 * Base for selection synchronizers. It holds the current selection as plain objects. On
 * SynchronizeWith it snapshots the old selection, then hands the old and new lists to the subclass
 * to store.
 */
using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal abstract class SelectionSynchronizerBase : ObservableObject
	{
		public IReadOnlyList<object> SelectedObjects => _selectedObjects;

		public void SynchronizeWith(IReadOnlyList<object> selectedObjects)
		{
			// A copy is taken because the subclass replaces _selectedObjects, so the old selection
			// still reaches it unchanged.
			List<object> oldSelected = SelectedObjects.ToList();
			AssignSelectedObjects(oldSelected, selectedObjects);
		}

		protected abstract void AssignSelectedObjects(IReadOnlyList<object> oldSelectedObjects,
													  IReadOnlyList<object> newSelectedObjects);

		protected SelectionSynchronizerBase()
		{
			_selectedObjects = new List<object>();
		}

		protected IReadOnlyList<object> _selectedObjects;
	}
}
