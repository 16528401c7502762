/*
 * Moves the startup user name, password and log-on flag between an ExplorerOptions object and a
 * view, and validates edits coming back from that view. Setting Options loads the view and only
 * then marks initialization complete, so the change handlers fire OptionsChanged only for later
 * edits. RestoreDefaults loads a fresh ExplorerOptions into the view without touching Options, and
 * Apply writes the view back into Options. Each name or password handler records its own validity
 * and recomputes whether the view's OK button is enabled.
 */
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Sensor;
using Cognex.Telvaren.Common;

namespace Cognex.Explorer.Internal
{
	public class OptionsStartupController
	{
		#region Private Fields

		private IOptionsStartupView mView;
		private ExplorerOptions mExplorerOptions;
		private bool mInitializationComplete = false;
		private bool mAllControlDataValid;
		private bool mAllControlDataValidInitialized;

		// all the control data validites
		private bool mValidUserName = true;
		/// <summary>
		/// Both flags start true, so OK stays enabled until a handler reports invalid input.
		/// </summary>
		private bool mValidPassword = true;

		#endregion

		#region Public Methods

		public OptionsStartupController( IOptionsStartupView iControl )
		{
			mView = iControl;
		}

		#endregion

		#region Public Properties

		public ExplorerOptions Options
		{
			get
			{
				return mExplorerOptions;
			}
			set
			{
				mExplorerOptions = value;
				// With a null Options the view is not loaded, but the completion flag below is
				// still set.
				if( mExplorerOptions != null )
				{
					Init();
				}

				// delay validation events until after the GUI is initialized
				mInitializationComplete = true;
			}
		}
		#endregion

		#region Public Methods

		public void Init()
		{
			InternalInit( mExplorerOptions );
		}

		public void RestoreDefaults()
		{
			InternalInit( new ExplorerOptions() );
		}

		private void InternalInit( ExplorerOptions options )
		{
			mView.UserName = options.StartupUserName;
			mView.Password = options.StartupPassword;
			mView.StartAtWindowsLogOn = options.StartAtWindowsLogOn;
		}

		public void Apply()
		{
			mExplorerOptions.StartupUserName = mView.UserName;
			mExplorerOptions.StartupPassword = mView.Password;
			
			try
			{
				// The log-on setting is pushed through InSightAdminHelper only when the view's
				// value differs from the stored one.
				if( mView.StartAtWindowsLogOn != mExplorerOptions.StartAtWindowsLogOn )
				{
					// update the associated registry setting for Start at Windows Log On
					InSightAdminHelper.UpdateStartAtWindowsLogon( mView.StartAtWindowsLogOn );
				}
			}
			catch( InSightAdminHelper.AdminUtilityNotFoundException exc )
			{
				System.Diagnostics.Trace.WriteLine( exc );
				SolmetorMessageBox.Show( Cognex.Explorer.Strings.InsightAdminUtilityCouldntBeFound(), Cognex.Explorer.Strings.Error(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning );
			}
			catch( System.Exception exc )
			{
				// Either failure only shows a warning; execution continues, and the stored flag
				// below still takes the view's value even though the update failed.
				System.Diagnostics.Trace.WriteLine( exc.Message );
				SolmetorMessageBox.Show( Cognex.Explorer.Strings.StartAtLogOnRegistryError(), Cognex.Explorer.Strings.Error(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning );
			}
			// update the options
			mExplorerOptions.StartAtWindowsLogOn = mView.StartAtWindowsLogOn;
		}

		#region Event Handlers

		public void OnStartupUsernameChanged( string userName )
		{
			if( Cognex.InSight.Sensor.SolmetorUser.IsValidUserName( userName ) )
			{
				mView.UserNameErrorInfo = Strings.NL( "" );
				mValidUserName = true;
				UpdateAllControlDataValid();
				if( mInitializationComplete )
				{
					mView.FireOptionsChanged();
				}
			}
			else
			{
				// don't show an error if the text field is empty
				mView.UserNameErrorInfo = ( userName.Equals( "" ) ) ? "" : UserNameError;
				// An empty name shows no error text but still counts as invalid, so OK is
				// disabled.
				mValidUserName = false;
				UpdateAllControlDataValid();
			}
		}

		public void OnStartupPasswordChanged( string password )
		{
			if( Cognex.InSight.Sensor.SolmetorUser.IsValidPassword( password ) )
			{
				mView.PasswordErrorInfo = "";
				mValidPassword = true;
				UpdateAllControlDataValid();
				if( mInitializationComplete )
				{
					mView.FireOptionsChanged();
				}
			}
			else
			{
				// Unlike the user name, an invalid password always shows the error text, even when
				// empty.
				mView.PasswordErrorInfo = PasswordError;
				mValidPassword = false;
				UpdateAllControlDataValid();
			}
		}

		public void OnStartAtWindowsLogOnChanged( bool start )
		{
			if( mInitializationComplete )
			{
				mView.FireOptionsChanged();
			}
		}

		#endregion

		#region Private Methods

		// Should call this property instead of writing out buttons.Ok.OkEnabled
		// directly.  This will prevent the Ok button from getting back into its
		// initial uninit'ed state where each update gets triggered on every
		// control value change.
		private bool AllControlDataValid
		{
			set
			{
				// The first assignment always writes OKEnabled; later ones write only when the
				// value changes. For example, an invalid password sets false and disables OK,
				// fixing it sets true once, and further valid edits write nothing.
				if( !mAllControlDataValidInitialized )
				{
					mAllControlDataValidInitialized = true;
					mAllControlDataValid = value;
					mView.OKEnabled = value;
				}
				else
				{
					if( mAllControlDataValid != value )
					{
						mAllControlDataValid = value;
						mView.OKEnabled = value;
					}
				}
			}
		}

		private void UpdateAllControlDataValid()
		{
			AllControlDataValid =
				( mValidUserName &&
				mValidPassword );
		}
		#endregion

		#endregion

		#region Private Local Masters

		/// <summary>
		/// Fetched once, when the class is first used, and shared by every instance.
		/// </summary>
		private static string UserNameError = Cognex.Explorer.Strings.UserNameErrorProvider();
		private static string PasswordError = Cognex.Explorer.Strings.PasswordErrorProvider();
		#endregion
	}
}
