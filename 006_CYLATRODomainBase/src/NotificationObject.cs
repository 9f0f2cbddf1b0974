/*
 * Implements the standard property-change notifications with a set pipeline that compares the
 * values, raises PropertyChanging, stores the new value and raises PropertyChanged. While the
 * inherited hook switch is on, values are stored silently with no events. The compare, set, get
 * and raise steps are virtual, so derived classes add steps into this order.
 */
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;

namespace CYLATRO.Domain.Base
{
	public class NotificationObject : HookableObject, INotifyPropertyChanged, INotifyPropertyChanging
	{
        #region Events 

        public event PropertyChangedEventHandler PropertyChanged;
		public event PropertyChangingEventHandler PropertyChanging;

        #endregion

        #region Methods

        /// <summary>
        /// Returns true when the values differ, the reverse of an equality test. Two nulls give
        /// false through ReferenceEquals, and value types fall through to object.Equals, so 3 and 3
        /// give false.
        /// </summary>
        protected virtual bool Compare<T>(T value, T newvalue)
        {
            if (ReferenceEquals(value, newvalue))
            {
                return false;
            }

            if (Equals(value, newvalue))
            {
                return false;
            }

            return true;
        }


		/// <summary>
		/// Returns true only when the value was stored, whether or not events were raised.
		/// </summary>
		protected virtual bool Set<T>(ref T value, T newvalue, [CallerMemberName] string propertyName = null)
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
            

            this.OnPropertyChanging(propertyName);
            value = newvalue;
            this.OnPropertyChanged(propertyName);

			return true;
		}


	    protected virtual bool Set<T>(Action<T> setter, T oldvalue, T newvalue,
	                                  [CallerMemberName]
	                                  string propertyName = null)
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


            this.OnPropertyChanging(propertyName);
			setter(newvalue);
			this.OnPropertyChanged(propertyName);

			return true;
		}

		/// <summary>
		/// Both getters return their input unchanged; derived classes may override them.
		/// </summary>
		protected virtual T Get<T>(T value, [CallerMemberName] string propertyName = null)
		{
			return value;
		}

		protected virtual T Get<T>(Func<T> getter, [CallerMemberName] string propertyName = null)
		{
			return getter();
		}

        protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null)
		{
            (this.PropertyChanging)?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			(this.PropertyChanged)?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
