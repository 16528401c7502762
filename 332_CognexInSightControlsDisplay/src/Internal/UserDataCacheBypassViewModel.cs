/*
 * Wraps a UserDataCacheBypass model as a bindable flag: construction reads the model, Accept
 * writes the edited flag back when it differs from the last read or written value, and Reject
 * rereads it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.Controls.ViewModel;

namespace Cognex.InSight.Controls.Display.Internal
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Not Applicable to MFC code conversion.")]
    internal class UserDataCacheBypassViewModel : BaseViewModel
    {
        private readonly UserDataCacheBypass mModel;

        /// <summary>
        /// Set once in the constructor; mLastValue moves with each read and each successful write.
        /// </summary>
        private readonly bool mInitialValue;
        private bool mLastValue;

        public UserDataCacheBypassViewModel(UserDataCacheBypass model, IViewModelBroadcaster broadcaster = null)
            : base(broadcaster)
        {
            mModel = model;

            ReadValue();

            mInitialValue = mLastValue;
        }

        public bool IsDirty
        {
            // Compares the construction value with the last committed value, not the live flag:
            // starting false, checking the box keeps IsDirty false until Accept writes true.
            get { return EnableUserDataBypassSupported ? !mInitialValue.Equals(mLastValue) : false; }
        }

        public bool EnableUserDataBypassSupported
        {
            get { return GetField<bool>(); }
            private set { SetField(value); }
        }

        public bool EnableUserDataBypass
        {
            get { return GetField<bool>(); }
            set { SetField(value); }
        }

        private void ReadValue()
        {
            bool? value = mModel.GetValue();
            // A null from the model means unsupported; the flag is then false and the checkbox
            // disabled.
            EnableUserDataBypass = value.HasValue ? value.Value : false;
            EnableUserDataBypassSupported = value.HasValue;

            mLastValue = EnableUserDataBypass;
        }

        internal bool Accept()
        {
            if (!EnableUserDataBypassSupported)
                return false;

            bool value = EnableUserDataBypass;
            if (mLastValue == value)
                return false;

            // mLastValue moves only on a successful write, so a failed write is tried again on the
            // next Accept.
            if (mModel.SetValue(value))
            {
                mLastValue = value;
                return true;
            }

            return false;
        }

        internal void Reject()
        {
            ReadValue();
        }
    }
}
