namespace Cognex.InSight.Controls.UI.Tools
{
	using System;

	/// <summary>
	/// Used when you need to ensure a method of updating the UI is called exactly once when your
	/// logic is complete.  Each Suspend() is paired with an Unsuspend().  Only the last unsuspend
	/// causes the action to be executed.
	/// </summary>
	public class RefreshSuspensionCounter : IDisposable
	{
		private readonly Action mUpdateMethod;
		private int mSuspendCount;

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="updateMethod">Delegate used to update the UI.</param>
		public RefreshSuspensionCounter(Action updateMethod)
		{
			if (updateMethod == null) { throw new ArgumentNullException("updateMethod"); }
			mUpdateMethod   = updateMethod;
			mSuspendCount   = 0;
		}

		/// <summary>
		/// Gets whether or not updating the UI has been suspended.
		/// </summary>
		public bool IsSuspended { get { return mSuspendCount > 0; } }

		/// <summary>
		/// Temporarily suspends updating the UI.
		/// </summary>
		/// <returns>
		/// A disposable object.  This provides an alternative to manually calling Unsuspend,
		/// allowing you to, for example, use this object in a using(){} block.
		/// </returns>
		public IDisposable Suspend() { ++mSuspendCount; return this; }

		/// <summary>
		/// Unsuspends updating the UI.
		/// </summary>
		/// <param name="force">If true is specified, updating the UI occurs regardless of how many suspensions are left.</param>
		public void Unsuspend(bool force = false)
		{
			// The count is floored at zero, so an extra Unsuspend never drives it negative; each
			// unmatched call at zero still runs the update method.
			mSuspendCount = Math.Max(mSuspendCount - 1, 0);
			// Force discards every outstanding suspension, so later Unsuspend calls from enclosing
			// scopes each run the update again.
			if (force) { mSuspendCount = 0; }
			// Runs on every call that leaves the count at zero, not only on the transition from
			// one to zero.
			if (mSuspendCount == 0) { mUpdateMethod(); }
		}

		/// <summary>
		/// Provides the same interface as Unsuspend(), but in such a way as to be disposable.
		/// </summary>
		void IDisposable.Dispose()
		{
			// Disposing the object returned by Suspend undoes exactly one suspension, so nested
			// using blocks refresh once, when the outermost ends.
			Unsuspend();
		}
	}
}
