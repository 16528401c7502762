using System.Windows.Forms;

namespace Cognex.Explorer.Framework
{
	/// <summary>
	/// A class that should be used to create and implement a synchronization context in a scope.
	/// This class creates a WindowFormsSynchronizationContext that will be applied in the context
	/// in which this class was constructed in and released as soon as this object is disposed.
	/// </summary>
	public class WinFormsSynchronizationContextScope : System.IDisposable
	{
		private bool? mOriginalAutoInstall = null;

		private System.Threading.SynchronizationContext mOriginalSyncContext;

		private bool mSyncContextInstalled;

		/// <summary>
		/// Constructor for the synchronization context scope.  It will create and
		/// apply a WindowsFormsSynchronizationContext if the original scope was not already
		/// created with one.
		/// </summary>
		public WinFormsSynchronizationContextScope()
		{
			// SynchronizationContext.Current is per thread, so this object must be disposed on the
			// thread that constructed it.
			var originalSyncContext = System.Threading.SynchronizationContext.Current;

			//we need to apply the synchronization context only if the context is not of the
			//windows forms synchronization context.
			if (!(originalSyncContext is System.Windows.Forms.WindowsFormsSynchronizationContext))
			{
				this.mOriginalSyncContext = originalSyncContext;
				this.mSyncContextInstalled = true;
				System.Threading.SynchronizationContext.SetSynchronizationContext(
						new System.Windows.Forms.WindowsFormsSynchronizationContext()
					);
			}

			// AutoInstall is switched off so that creating controls inside the scope does not
			// install another context over this one.
			if (System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall)
			{
				this.mOriginalAutoInstall = true;
				WindowsFormsSynchronizationContext.AutoInstall = false;
			}
		}

		public void Dispose()
		{
			// Only what the constructor changed is restored. Clearing the fields makes a second
			// Dispose a no-op.
			if (this.mOriginalAutoInstall != null)
			{
				WindowsFormsSynchronizationContext.AutoInstall = this.mOriginalAutoInstall.Value;
				this.mOriginalAutoInstall = null;
			}

			if (this.mSyncContextInstalled)
			{
				System.Threading.SynchronizationContext.SetSynchronizationContext(this.mOriginalSyncContext);
				this.mOriginalSyncContext = null;
				this.mSyncContextInstalled = false;
			}

			System.GC.SuppressFinalize(this);
		}
	}
}
