using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Net.Implementation.Security;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplayJobProtection : DynamicValueComputed {
		readonly DisplayInSight mInSight;
		readonly DisplayConnected mConnected;
		readonly DisplayActiveResultSet mActiveResultSet;
		string mPassword;

		public DisplayJobProtection(DisplayInSight inSight, DisplayConnected connected, DisplayActiveResultSet activeResultSet) : base(new DynamicValue[] { inSight, connected, activeResultSet }) {
			mInSight = inSight;
			mConnected = connected;
			mActiveResultSet = activeResultSet;
		}

		public string Password {
			get {
				Validate();
				return mPassword;
			}
			set {
				if (mPassword != value) {
					mPassword = value;

					// Update the password in the job tag of the connected InSight.
					try {
						if (mConnected.Value) {
							SolmetorJobTag jobTag = mInSight.Value.GetInternalIsp().TagHandler.JobTag;
							if (jobTag != null) {
								// set the password
								if (value != null)
									value = System.Text.Encoding.ASCII.GetString(Encrypt.av_encrypt(value));
								jobTag[SolmetorJobTag.PasswordKey] = value;
							}
						}
					}
					catch (SolmetorCommunicationException) {
						// IGNORED
						// If there is no connection or an error, we have another process
						// to reflect the error to the user.
					}
				}
			}
		}

		public bool IsProtected {
			get {
				Validate();
				return mPassword != null;
			}
		}

		protected override void Update() {
			// Get the password from the active job.
			string password = null;

			try {
				if (mActiveResultSet.Value != null) {
					SolmetorJobTag jobTag = mActiveResultSet.Value.JobTag;
					if (jobTag != null) {
						password = jobTag[SolmetorJobTag.PasswordKey] as string;
						if (password != null)
							password = Encrypt.av_decrypt(password);
					}
				}
			}
			catch (SolmetorCommunicationException) {
				// IGNORED
				// If there is no connection or an error, we have another process
				// to reflect the error to the user.
			}

			// Update the password and raise the flag if it has changed.
			if (mPassword != password) {
				mPassword = password;
				OnChanged();
			}
		}
	}
}
