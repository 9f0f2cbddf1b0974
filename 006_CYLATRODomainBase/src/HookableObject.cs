/*
 * Provides a nestable switch for skipping the notification hooks of derived objects. It keeps a
 * counter of DisableHooks calls, updated with Interlocked, and any nonzero value means hooks are
 * skipped.
 */
using System;
using System.Threading;

namespace CYLATRO.Domain.Base
{
	public class HookableObject : ReflectableObject, IHookableObject
	{
		/// <summary>
		/// Two disables need two enables before SkipHooks turns false again.
		/// </summary>
		private int _skipHookCounter;

		// ReSharper disable once ConvertToAutoPropertyWhenPossible
		protected bool SkipHooks => _skipHookCounter != 0;


		/// <inheritdoc />
		void IHookableObject.EnableHooks()
		{
            if (Interlocked.Decrement(ref _skipHookCounter) < 0)
            {
                // Undo the step, so an unbalanced call does not leave the hooks off for good.
                Interlocked.Increment(ref _skipHookCounter);
                throw new InvalidOperationException("Unbalanced call of IHookableObject.DisableHooks");
            }
        }

		/// <inheritdoc />
		void IHookableObject.DisableHooks() => Interlocked.Increment(ref _skipHookCounter);

		protected void ExecuteWithoutHooks(Action action)
		{
			if (this.SkipHooks)
			{
				action();
				return;
			}
			// The finally block undoes the disable even when the action throws, so one failure
			// does not leave hooks off.
			try
			{
				((IHookableObject)this).DisableHooks();
				action();
			}
			finally
			{
                ((IHookableObject)this).EnableHooks();
            }
		}

		protected T ExecuteWithoutHooks<T>(Func<T> func)
		{
			if (this.SkipHooks)
			{
				return func();
			}
			try
			{
				((IHookableObject)this).DisableHooks();
				return func();
			}
			finally
			{
                ((IHookableObject)this).EnableHooks();
            }
		}
	}
}
