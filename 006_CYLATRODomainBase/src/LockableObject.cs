/*
 * Adds a read-only flag that blocks property writes by throwing from PropertyChanging, which the
 * set pipeline raises before the new value is stored.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace CYLATRO.Domain.Base
{
	public class LockableObject: InterceptableObject, ILockableObject
	{
        #region Properties

        private bool _readOnly;

		#endregion

		#region ILockableObject

		/// <inheritdoc />
		public bool IsReadOnly() => _readOnly;

		protected void Lock() => _readOnly = true;

		protected void Unlock() => _readOnly = false;

		#endregion

		/// <inheritdoc />
		protected override void OnPropertyChanging(string propertyName = null)
		{
			// Writes made while hooks are skipped never reach this method, so they still go
			// through on a locked object.
			this.ThrowIfReadOnly(propertyName ?? "unknown property");
			base.OnPropertyChanging(propertyName);
            }

		protected void ThrowIfReadOnly(string message)
		{
            if (this.IsReadOnly())
            {
                throw new ReadOnlyException($"Write access to read-only object {GetType().Name}: {message}");
            }
        }
	}
}
