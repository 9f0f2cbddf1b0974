using System.Collections.ObjectModel;
using System.Windows;

namespace CYLATRO.Wawi.Style.Controls.Shared
{
    /// <summary>
    /// Elements declared inside a control (e.g. column or context menu customizations): items
    /// entering or leaving the collection are handed to the owner, which adds them to or removes
    /// them from its logical tree so their bindings and resources resolve.
    /// </summary>
    public class FrameworkElementCollection<T> : ObservableCollection<T>
        where T : FrameworkContentElement
    {
        private readonly Action<ICollection<FrameworkContentElement>> _addToLogicalTree;
        private readonly Action<ICollection<FrameworkContentElement>> _removeFromLogicalTree;

        public FrameworkElementCollection(Action<ICollection<FrameworkContentElement>> addToLogicalTree,
            Action<ICollection<FrameworkContentElement>> removeFromLogicalTree)
        {
            _addToLogicalTree = addToLogicalTree;
            _removeFromLogicalTree = removeFromLogicalTree;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _addToLogicalTree?.Invoke(new FrameworkContentElement[] { item });
        }

        protected override void SetItem(int index, T item)
        {
            var replaced = this[index];
            base.SetItem(index, item);
            _removeFromLogicalTree?.Invoke(new FrameworkContentElement[] { replaced });
            _addToLogicalTree?.Invoke(new FrameworkContentElement[] { item });
        }

        protected override void RemoveItem(int index)
        {
            var removed = this[index];
            base.RemoveItem(index);
            _removeFromLogicalTree?.Invoke(new FrameworkContentElement[] { removed });
        }

        protected override void ClearItems()
        {
            var removed = this.Cast<FrameworkContentElement>().ToList();
            base.ClearItems();
            _removeFromLogicalTree?.Invoke(removed);
        }
    }
}
