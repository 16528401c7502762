/*
 * Wraps one native license feature record as a read-only managed object. The constructor reads
 * every value through Module1 helpers and stores it in a private field, and each property just
 * returns its field, so no property touches native memory after construction.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.License.Runtime.Support
{
    public class LicensedFeature
    {
        // Methods
        public unsafe LicensedFeature(CognexFlexNetLicense.LicensedFeature* feature)
        {
            // The feature pointer only has to be valid while this constructor runs, because the
            // name and version text are copied into managed strings here.
            IntPtr namePtr = new IntPtr(Module1.na(Module1.mc(feature)));
            // PtrToStringAnsi reads up to the first null byte, and a zero pointer gives a null
            // Name instead of an exception.
            this._name = Marshal.PtrToStringAnsi(namePtr);
            this._expired = Module1.mb(feature);
            this._permenant = Module1.md(feature);
            this._daysRemaining = Module1.me(feature);
            IntPtr versionPtr = new IntPtr(Module1.na(Module1.mf(feature)));
            this._version = Marshal.PtrToStringAnsi(versionPtr);
        }

        // Properties
        public int DaysRemaining
        {
            get
            {
                int num = this._daysRemaining;
                return num;
            }
        }

        public bool Expired
        {
            // U1 marshals the flag as a single byte, the same as for Permenant.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag = this._expired;
                return flag;
            }
        }

        public string Name
        {
            get
            {
                string str = this._name;
                return str;
            }
        }

        public bool Permenant
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag = this._permenant;
                return flag;
            }
        }

        public string Version
        {
            get
            {
                string str = this._version;
                return str;
            }
        }

        // Fields
        private int _daysRemaining;
        private string _name;
        private string _version;
        private bool _expired;
        private bool _permenant;
    }
}
