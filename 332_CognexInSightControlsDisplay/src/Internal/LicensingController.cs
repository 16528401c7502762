using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Drives the licensing dialog: lists the sensor's licenses, adds and removes them, and starts
    /// or ends a temporary edit of protected cells with a password. The sensor checks every license
    /// and password itself; nothing here accepts one on its own.
    /// </summary>
    internal class LicensingController
    {
        private readonly ILicensingView mView;
        private SolmetorInSight mInSight;

        public LicensingController(ILicensingView view)
        {
            mView = view;
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                mView.NewLicense = string.Empty;
                mView.TemporaryPassword = string.Empty;
                mView.NewLicenseEnabled = Supported;
                mView.AddEnabled = false;
                mView.DeleteEnabled = false;
                mView.EnterEnabled = false;
                ReadLicenses();
            }
        }

        private bool Supported
        {
            get { return mInSight != null && mInSight.Sensor != null && mInSight.Sensor.LicensingSupported; }
        }

        private void ReadLicenses()
        {
            List<string> licenses = Supported ? mInSight.GetInternalIsp().GetAllLicenses() : new List<string>();
            mView.ExistingLicenses = licenses.ToArray();
            mView.DeleteEnabled = false;
        }

        public void OnNewLicenseTextChanged(string text)
        {
            mView.NewLicenseErrorInfo = string.Empty;
            mView.AddEnabled = Supported && !string.IsNullOrEmpty(text) && text.Trim().Length > 0;
        }

        public void OnAdd(string text)
        {
            string license = (text ?? string.Empty).Trim();
            if (!Supported)
            {
                mView.NewLicenseErrorInfo = InSightDisplay.TheSensorDoesNotSupportLicensing;
                return;
            }
            if (mView.ExistingLicenses.Contains(license, StringComparer.OrdinalIgnoreCase))
            {
                mView.NewLicenseErrorInfo = InSightDisplay.TheLicenseIsADuplicate;
                return;
            }
            try
            {
                mInSight.GetInternalIsp().AddLicense(license);
            }
            catch (SolmetorException)
            {
                mView.NewLicenseErrorInfo = InSightDisplay.TheLicenseIsNotValid;
                return;
            }
            ReadLicenses();
            // The sensor lists only the licenses it accepted.
            if (!mView.ExistingLicenses.Contains(license, StringComparer.OrdinalIgnoreCase))
            {
                mView.NewLicenseErrorInfo = InSightDisplay.TheLicenseIsNotValid;
                return;
            }
            mView.NewLicense = string.Empty;
            mView.AddEnabled = false;
        }

        public void OnSelectedLicenseChanged(int index)
        {
            mView.DeleteEnabled = Supported && index >= 0;
        }

        public void OnDelete(int index)
        {
            string[] licenses = mView.ExistingLicenses;
            if (!Supported || index < 0 || index >= licenses.Length)
            {
                return;
            }
            try
            {
                mInSight.GetInternalIsp().RemoveLicense(licenses[index]);
            }
            catch (SolmetorException e)
            {
                ShowError(e.Message);
            }
            ReadLicenses();
        }

        public void OnPasswordTextChanged(string text)
        {
            mView.EnterEnabled = Supported && !string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Starts a temporary edit of the protected cells; the sensor checks the password.
        /// </summary>
        public void OnEnter(string password)
        {
            RunTemporaryEdit(password, true);
        }

        /// <summary>
        /// Ends the temporary edit started with the password.
        /// </summary>
        public void OnClear(string password)
        {
            RunTemporaryEdit(password, false);
        }

        private void RunTemporaryEdit(string password, bool begin)
        {
            if (!Supported)
            {
                ShowError(InSightDisplay.TheSensorDoesNotSupportLicensing);
                return;
            }
            try
            {
                if (begin)
                {
                    mInSight.GetInternalIsp().BeginTemporaryEdit(password);
                }
                else
                {
                    mInSight.GetInternalIsp().EndTemporaryEdit(password);
                }
                mView.TemporaryPassword = string.Empty;
            }
            catch (Exception e) when (e is SolmetorException || e is NotSupportedException)
            {
                ShowError(InSightDisplay.TheLicensingKeyWasNotVerified);
            }
        }

        public void OnClose()
        {
            mView.Close();
        }

        private static void ShowError(string message)
        {
            SolmetorMessageBox.Show(message, InSightDisplay.LicensingErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
        }
    }
}
