// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Core;

/// <summary>An observable collection with batch updates and whole-content replacement.</summary>
public class ObservableCollectionCore<T> : ObservableCollection<T>
{
    public void BeginUpdate() { }
    public void EndUpdate() { }

    public void Assign(IEnumerable<T> items)
    {
        var snapshot = items.ToList();
        Clear();
        foreach (var item in snapshot)
        {
            Add(item);
        }
    }
}
