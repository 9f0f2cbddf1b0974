/*
 * Keeps a list whose items must pass a pairwise rule that a subclass supplies through
 * CheckConstraint(item1, item2). Inserting or replacing an item that fails the rule against any
 * current item throws ConstraintException before the list changes. Each held item is subscribed to
 * InterceptablePropertyChanged, and a change that would break the rule sets Revert on the event
 * args. Pairs that are the same object or equal are not checked.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using JetBrains.Annotations;

namespace CYLATRO.Domain.Base.Collections
{
  public abstract class ConstraintListBase<T> : Collection<T> where T : IInterceptablePropertyChanged
  {
    protected ConstraintListBase([NotNull] IList<T> proxyList) : base(proxyList)
    {
      foreach (var item in this)
      {
        ConnectItem(item);
      }
    }
    /// <summary>
    /// Tries the factory with indexes 1 to 99 and keeps the first item the list accepts; if items
    /// from 1 and 2 raise ConstraintException, the item from 3 is added. Other exceptions propagate
    /// at once.
    /// </summary>
    public static void AddIndexed([NotNull] IList<T> constraintsList, [NotNull] System.Func<int, T> fIndexedFactory)
    {
      for (int i = 1; i < 100; i++)
      {
        try
        {
          constraintsList.Add(fIndexedFactory(i));
          return;
        }
        catch (System.Data.ConstraintException)
        { }
      }
      throw new System.Exception("AddIndexed failed");
    }
    protected override void ClearItems()
    {
      foreach (var item in this)
      {
        DisconnectItem(item);
      }
      base.ClearItems();
    }
    protected override void InsertItem(int index, T item)
    {
      CheckConstraint(item);
      base.InsertItem(index, item);
      ConnectItem(item);
    }
    protected override void RemoveItem(int index)
    {
      var item = this[index];
      base.RemoveItem(index);
      // The same item can be held twice, so its handler stays until the last copy is gone.
      if (!Contains(item))
      {
        DisconnectItem(item);
      }
    }
    protected override void SetItem(int index, T item)
    {
      // Runs while the old item is still present, so the new item is also checked against the one
      // it replaces.
      CheckConstraint(item);
      var oldItem = this[index];
      base.SetItem(index, item);
      if (!Contains(oldItem))
      {
        DisconnectItem(oldItem);
      }
      ConnectItem(item);
    }
    protected abstract bool CheckConstraint(T item1, T item2);
    protected virtual bool CheckConstraintRequired(T item1, T item2)
    {
      return !ReferenceEquals(item1, item2) && !Equals(item1, item2);
    }
    protected virtual void CheckConstraint(T item)
    {
      if (this.Any(item1 => CheckConstraintRequired(item1, item) && !CheckConstraint(item1, item)))
      {
        throw new System.Data.ConstraintException();
      }
    }
    private void ConnectItem(T item)
    {
      // Unsubscribing first keeps a repeated item at one handler.
      DisconnectItem(item);
      item.InterceptablePropertyChanged += ItemOnInterceptablePropertyChanged;
    }
    private void DisconnectItem(T item)
    {
      item.InterceptablePropertyChanged -= ItemOnInterceptablePropertyChanged;
    }
    private void ItemOnInterceptablePropertyChanged([NotNull] object sender, [NotNull] InterceptablePropertyChangedEventArgs args)
    {
      var item1 = (T)sender;
      args.Revert = this.Any(item2 => CheckConstraintRequired(item1, item2) && !CheckConstraint(item1, item2));
    }
  }
}
