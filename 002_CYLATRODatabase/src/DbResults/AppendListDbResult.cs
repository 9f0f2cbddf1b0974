/*
 * Lets a result reader append rows to a caller's list. Each Add call creates a new T, appends it
 * to the wrapped list, hands it back for filling and returns true.
 */
using System;
using System.Collections.Generic;

namespace CYLATRO.Database.DbResults
{
    public class AppendListDbResult<T> : IDbResult
        where T : new()
    {
        public AppendListDbResult(IList<T> wrappedList)
        {
            _wrappedList = wrappedList;
        }

        private readonly IList<T> _wrappedList;

        public Type Type => typeof(T);

        public bool Add(out object item)
        {
            var ret = new T();
            _wrappedList.Add(ret);
            item = ret;
            return true;
        }
    }
}
