/*
 * Adds two interception events around the inherited set pipeline: one before the write that may
 * replace or cancel the value, and one after it that may ask for the old value back. With hooks
 * on, both Set overloads run changing interception, PropertyChanging, the write, changed
 * interception and PropertyChanged in that order. The ref overload also passes the value through
 * OnSetProperty.
 */
using CYLATRO.Domain.Base.Annotations;
using JetBrains.Annotations;
using System;
using System.Runtime.CompilerServices;

namespace CYLATRO.Domain.Base
{
    public class InterceptableObject : NotificationObject, IInterceptablePropertyChanged, IInterceptablePropertyChanging
    {
        // ReSharper disable once EventNeverSubscribedTo.Global
		public event EventHandler<InterceptablePropertyChangedEventArgs> InterceptablePropertyChanged;

        // ReSharper disable once EventNeverSubscribedTo.Global
		public event EventHandler<InterceptablePropertyChangingEventArgs> InterceptablePropertyChanging;

		[NotifyPropertyChangedInvocator]
		[NotNull]
		protected virtual void OnInterceptablePropertyChanging(ref object value,out bool cancel, [CallerMemberName] string propertyName = null)
		{
			// Handlers share one args object, so later handlers see earlier replacements and the
			// last Cancel assignment wins.
			cancel = false;
			var handler = this.InterceptablePropertyChanging;
			if (handler != null)
			{
				var evtArgs = new InterceptablePropertyChangingEventArgs(propertyName, value);
				handler(this, evtArgs);
				cancel = evtArgs.Cancel;
				value  = evtArgs.Value;
			}
		}

        [NotifyPropertyChangedInvocator]
		[NotNull]
		protected virtual void OnInterceptablePropertyChanged(object value, out bool revert, [CallerMemberName] string propertyName = null)
		{
			revert = false;
			var handler = this.InterceptablePropertyChanged;
			if (handler != null)
			{
				var evtArgs = new InterceptablePropertyChangedEventArgs(propertyName, value);
				handler(this, evtArgs);
				revert = evtArgs.Revert;
			}
		}

		/// <inheritdoc />
		protected override bool Set<T>([NotNull] Action<T> setter, T oldvalue, T newvalue, [CallerMemberName] string propertyName = null)
		{
			if (!this.Compare(oldvalue, newvalue))
			{
				return false;
			}

			if (this.SkipHooks)
			{
				setter(newvalue);
				return true;
			}


			object interceptedValue = newvalue;
			// The value is boxed into an object so handlers can swap it. The later cast back to T
			// throws if a handler stored a value of another type.
			this.OnInterceptablePropertyChanging(ref interceptedValue,out var cancel , propertyName);
			if (cancel)
			{
				return false;
			}

			// Raised only after interception, so a cancelled change raises no standard events.
			this.OnPropertyChanging(propertyName);

			setter((T)interceptedValue);

			this.OnInterceptablePropertyChanged(interceptedValue, out var revert, propertyName);
			if (revert)
			{
				// Reverting restores the old value and returns false without PropertyChanged.
				// Listeners that already saw PropertyChanging therefore get no matching
				// PropertyChanged.
				setter(oldvalue);
				return false;
			}

			this.OnPropertyChanged(propertyName);

			return true;
		}

		[NotNull]
		protected override bool Set<T>(ref T value , T newvalue, [CallerMemberName] string propertyName = null)
		{
			if (!this.Compare(value, newvalue))
			{
				return false;
			}

			if (this.SkipHooks)
			{
				value = newvalue;
				return true;
			}

			object interceptedValue = newvalue;
			this.OnInterceptablePropertyChanging(ref interceptedValue, out var cancel, propertyName);
			if (cancel)
			{
				return false;
			}

			// A second cancellation point after the event handlers; the base version never
			// cancels.
			this.OnSetProperty(propertyName, ref interceptedValue, out cancel);
			if (cancel)
			{
				return false;
			}

			// The intercepted value is not compared again, so a handler that substitutes the old
			// value still leads to a full write and notifications.
			newvalue = (T)interceptedValue;

			this.OnPropertyChanging(propertyName);
			var oldvalue = value;
			value        = newvalue;

			this.OnInterceptablePropertyChanged(interceptedValue, out var revert, propertyName);
			if (revert)
			{
				value = oldvalue;
				return false;
			}

			this.OnPropertyChanged(propertyName);

			return true;
		}



        protected virtual void OnSetProperty(string propertyName, ref object value, out bool cancel)
		{
			cancel = false;
		}


        /// <inheritdoc />
        protected override T Get<T>(T value, [CallerMemberName] string propertyName = null)
		{
			return value;
		}

		[NotNull]
		protected virtual T Run<T>([NotNull] Func<T> method, [CallerMemberName] string methodName = null)
		{
			return method();
		}

		[NotNull]
		protected virtual void Run([NotNull] Action method, [CallerMemberName] string methodName = null)
		{
			method();
		}
	}
}
