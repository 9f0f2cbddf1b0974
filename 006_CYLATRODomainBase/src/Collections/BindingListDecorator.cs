/*
 * Wraps an IList<T> in a BindingList<T> so it raises list-change notifications, while keeping the
 * wrapped list reachable as its concrete type, as IList<T> and as a non-generic IList.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CYLATRO.Domain.Base.Collections
{
    public class BindingListDecorator<TList, T> : BindingList<T>, IListDecorator<TList, T>, IListDecorator<T>, IListDecorator
        where TList : IList<T>
    {
        public BindingListDecorator(TList list) : base(list)
        {
            DecoratedList = list;
        }

        public TList DecoratedList { get; }

        IList<T> IListDecorator<T>.DecoratedList => DecoratedList;

        IList IListDecorator.DecoratedList => (IList) DecoratedList;
    }
}
