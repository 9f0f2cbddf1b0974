/*
 * Tracks unsaved changes by hooking the PropertyChanged step of the inherited set pipeline. Named
 * changes go into a lazily created name set, and unnamed ones raise a single object-wide flag.
 * IsDirty combines both, and MarkClean, also reached through AcceptChanges, clears both.
 */
using System.Linq;

namespace CYLATRO.Domain.Base
{
	using System.Collections.Generic;
	using System.ComponentModel;

	public class ChangeTrackingObject : LockableObject, IChangeTracking, IChangeTrackingObject
    {
        #region Properties

        private bool _isDirty;
        private HashSet<string> _modifiedProperties;

        #endregion

        #region IChangeTracking

        bool IChangeTracking.IsChanged => IsDirty();

        void IChangeTracking.AcceptChanges() => MarkClean();

        #endregion IChangeTracking

        #region IChangeTrackingObject

        bool IChangeTrackingObject.IsDirty() => IsDirty();

        IEnumerable<IPropertyInfo> IChangeTrackingObject.GetDirtyProperties() => GetDirtyProperties();

        void IChangeTrackingObject.MarkClean() => MarkClean();

        #endregion IChangeTrackingObject

        #region VirtualPropertyChanged

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // A null or empty name marks the whole object. Recording happens before the base
            // raises PropertyChanged, so handlers already see the object as dirty.
            if (!string.IsNullOrEmpty(propertyName))
            {
                MarkDirty(propertyName);
            }
            else
            {
                MarkDirty();
            }

            base.OnPropertyChanged(propertyName);
        }

        #endregion VirtualPropertyChanged

        #region Methods

        public void MarkDirty(string propertyName)
        {
            if (_modifiedProperties == null)
            {
                _modifiedProperties = new HashSet<string>();
            }

            _modifiedProperties.Add(propertyName);
        }

        protected void MarkDirty()
        {
            _isDirty = true;
        }

        /// <summary>
        /// Leaves the object-wide flag alone, and drops the set once it is empty.
        /// </summary>
        protected void MarkClean(string propertyName)
        {
            if (_modifiedProperties == null)
            {
                return;
            }

            _modifiedProperties.Remove(propertyName);

            if (!_modifiedProperties.Any())
            {
                _modifiedProperties = null;
            }
        }

        protected void MarkClean()
        {
            _isDirty          = false;
            _modifiedProperties = null;
        }

        /// <summary>
        /// Names are resolved when the result is enumerated, and names that do not resolve are
        /// skipped. With {"Name","Gone"} and only Name a public reflectable property, one entry
        /// results, and Gone never makes IsDirty true.
        /// </summary>
        protected IEnumerable<IPropertyInfo> GetDirtyProperties()
        {
            return _modifiedProperties != null
                ? _modifiedProperties.Select(((IReflectableObject)this).GetProperty)
                                      .Where(property => property != null)
                : Enumerable.Empty<IPropertyInfo>();
        }

        protected bool IsDirty()
        {
            return _isDirty || this.GetDirtyProperties().Any();
        }
        #endregion
    }
}
