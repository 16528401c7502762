using System.Threading;
using System.Windows.Forms;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.UserAccess;

namespace Cognex.Explorer
{
	/// <summary>
	/// Holds the user logged on to the explorer and locks the explorer when that user's login
	/// times out (or the user locks it): the lock screen asks for the login again until the
	/// handlers of <see cref="UnlockUserEvt"/> have unlocked it.
	/// </summary>
	internal class ExplorerUserLock
	{
		private readonly ExplorerUserManager mManager;
		private readonly SynchronizationContext mContext;
		private bool mLocked;
		private bool mPrompting;

		public event UnlockUser UnlockUserEvt;

		public ExplorerUserLock(ExplorerUserManager manager)
		{
			mManager = manager;
			// The login timeout may come on another thread; the lock screen shows on the thread
			// that made the explorer's user manager.
			mContext = SynchronizationContext.Current;
		}

		public ISolmetorConnectedUser User { get; set; }

		public bool Locked
		{
			get { return mLocked; }
			set
			{
				mLocked = value;
				if (value && !mPrompting)
				{
					mPrompting = true;
					if (mContext != null)
					{
						mContext.Post(state => PromptUntilUnlocked(), null);
					}
					else
					{
						PromptUntilUnlocked();
					}
				}
			}
		}

		private void PromptUntilUnlocked()
		{
			try
			{
				while (mLocked)
				{
					ShowLockDialog();
				}
			}
			finally
			{
				mPrompting = false;
			}
		}

		private LockUserDialogResult ShowLockDialog()
		{
			using (var form = new ExplorerLogOnForm(false))
			{
				// The lock screen is left only by logging in again.
				form.CloseButtonEnabled = false;
				form.UserName = mManager.Username;
				if (form.ShowDialog() != DialogResult.OK)
				{
					return LockUserDialogResult.Cancel;
				}
				UnlockUser handler = UnlockUserEvt;
				if (handler != null)
				{
					handler(form.UserName, form.Password, form);
				}
				return LockUserDialogResult.Login;
			}
		}
	}
}
