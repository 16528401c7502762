#region Using Directives

using System;

#endregion Using Directives

namespace Cognex.VisionPro
{
	/// <summary>
	/// Counts nested users of a resource; InUse stays true until every StartUsing has been balanced
	/// by a StopUsing.
	/// </summary>
	public class CogInUseFlag
	{
		#region Private

		/// <summary>Reference count
		/// </summary>
		private int mInUseCount = 0;
		#endregion Private

		/// <summary>
		/// Increments the use count
		/// The StopUsing should be called when done
		/// </summary>
		/// <returns>Object to be used in a using statement to enforce the StopUsing</returns>
		public IDisposable StartUsing()
		{
			// The count is not synchronized, so concurrent calls from several threads can lose
			// updates.
			mInUseCount++;
			// Disposing the returned object calls StopUsing once, which lets a using block
			// guarantee the decrement even when an exception is thrown.
			return new CogInUseFlagDisposer(this);
		}

		/// <summary>
		/// Call to release this instance
		/// </summary>
		public void StopUsing()
		{
			// Nothing stops the count going below zero; an extra StopUsing makes later StartUsing
			// calls needed before InUse is true again.
			mInUseCount--;
		}

		/// <summary>
		/// True while the use count is above zero
		/// </summary>
		public bool InUse
		{
			get
			{
				return mInUseCount > 0;
			}
		}

		private class CogInUseFlagDisposer : IDisposable
		{
			private CogInUseFlag mBool;
			public CogInUseFlagDisposer(CogInUseFlag ub)
			{
				mBool = ub;
			}

			public void Dispose()
			{
				// Each disposal decrements again, so disposing the same object twice releases two
				// uses.
				mBool.StopUsing();
			}
		}
	}
}
