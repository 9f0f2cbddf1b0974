/*
 * Compares list items by the values of their [Key] properties and hashes those same values, so
 * items equal by key produce matching hashes; types without such properties use their own Equals
 * and GetHashCode.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using CYLATRO.Wawi.ListView.Contracts.Reflection;

namespace CYLATRO.Wawi.ListView.Contracts.TableListView
{
    /// <summary>
    /// Finds a row again after a refresh: items whose type declares [Key] properties are equal when
    /// all key values are equal; other items fall back to Equals.
    /// </summary>
    public class TableListViewItemEqualityComparer<TItem> : IEqualityComparer<TItem>
    {
        /// <summary>
        /// Computed once per comparer instance, through reflection over the item type's properties.
        /// </summary>
        private readonly PropertyInfo[] _keyProperties = ItemTypeProperties.GetAllProperties(typeof(TItem))
            .Where(property => property.IsDefined(typeof(KeyAttribute), true))
            .ToArray();

        public bool Equals(TItem x, TItem y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            if (_keyProperties.Length == 0)
            {
                return x.Equals(y);
            }

            // Each key pair is compared with object.Equals. For example, two items with Id=1 and
            // Nr=2 are equal, and any single differing key makes them unequal.
            return _keyProperties.All(property => Equals(property.GetValue(x), property.GetValue(y)));
        }

        public int GetHashCode(TItem obj)
        {
            if (obj is null)
            {
                // Null hashes to 0, which matches Equals treating two nulls as equal.
                return 0;
            }

            if (_keyProperties.Length == 0)
            {
                return obj.GetHashCode();
            }

            // The key values are hashed in the same property order that Equals compares them.
            var hash = new HashCode();
            foreach (var property in _keyProperties)
            {
                hash.Add(property.GetValue(obj));
            }

            return hash.ToHashCode();
        }
    }
}
