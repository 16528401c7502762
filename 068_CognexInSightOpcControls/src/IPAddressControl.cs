using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

namespace Cognex.InSight.Opc.Controls
{
    /// <summary>
    /// Control for displaying and editing IP addresses in the standard
    /// Windows IP address editor common control (New in Windows 2000).
    /// </summary>
    public class IPAddressControl : Control
    {
        /// <summary>
        /// IPAddressFieldChangedEventHandler.
        /// </summary>
        public delegate void IPAddressFieldChangedEventHandler(
            object sender, IPAddressFieldChangedEventArgs e);

        //---------------------------------------
        //      P/Invoke constants and structs
        //---------------------------------------

        //#define ICC_INTERNET_CLASSES    0x00000800
        private const int ICC_INTERNET_CLASSES = 0x00000800;

		//#define WM_USER                         0x0400
        private const int WM_USER = 0x0400;

		//#define IPM_CLEARADDRESS        (WM_USER+100)
		private const int IPM_CLEARADDRESS = (WM_USER + 100);

		//#define IPM_SETADDRESS          (WM_USER+101)
		private const int IPM_SETADDRESS = (WM_USER + 101);

		//#define IPM_GETADDRESS          (WM_USER+102)
		private const int IPM_GETADDRESS = (WM_USER + 102);

		//#define IPM_SETRANGE            (WM_USER+103)
		private const int IPM_SETRANGE = (WM_USER + 103);

		//#define IPM_SETFOCUS            (WM_USER+104)
		private const int IPM_SETFOCUS = (WM_USER + 104);

		//#define IPM_ISBLANK             (WM_USER+105)
		private const int IPM_ISBLANK = (WM_USER + 105);

		//#define EN_SETFOCUS             0x0100  // The control has received the input focus.
		private const int EN_SETFOCUS = 0x0100;

		//#define EN_KILLFOCUS            0x0200  // The control has lost the input focus.
		private const int EN_KILLFOCUS = 0x0200;

		//#define EN_CHANGE               0x0300
        private const int EN_CHANGE = 0x0300;

		//#define IPN_FIELDCHANGED        (IPN_FIRST-0)
		private const int IPN_FIELDCHANGED = -860;

		//#define IPN_FIRST               (0U-860U)


		//typedef struct tagINITCOMMONCONTROLSEX
		//{
		//     DWORD dwSize;             // size of this structure
		//     DWORD dwICC;              // flags indicating which classes to be initialized
		//} INITCOMMONCONTROLSEX, * LPINITCOMMONCONTROLSEX;
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1)]
        private class INITCOMMONCONTROLSEX
        {
            public int dwSize = 8;
            public int dwICC;
        }

		//typedef struct tagNMHDR
		//{
		//     HWND hwndFrom;
		//     UINT idFrom;
		//     UINT code;         // NM_ code
		//}  NMHDR;  
		//typedef NMHDR FAR *  LPNMHDR;
		private struct NMHDR
        {
            public IntPtr hwndFrom;
            public int idFrom;
            public int code;
        }

		//typedef struct tagNMIPADDRESS
		//{
		//     NMHDR hdr;
		//     int iField;
		//     int iValue;
		//} NMIPADDRESS;
		//typedef NMIPADDRESS FAR *  LPNMIPADDRESS;
		private struct NMIPADDRESS
        {
            public NMHDR nmhdr;
            public int iField;
            public int iValue;
        }


        //---------------------------
        //        P/Invokes
        //---------------------------

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wparam, int lparam);

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wparam, ref int lparam);

        [System.Runtime.InteropServices.DllImport( "comctl32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        private static extern bool InitCommonControlsEx(IPAddressControl.INITCOMMONCONTROLSEX icc);


        //---------------------
        //        Events
        //---------------------

        /// <summary>
        /// Occurs when a field of the IP address contol chages.
        /// </summary>
        public event IPAddressFieldChangedEventHandler IPAddressFieldChanged;

        /// <summary>
        /// Raises the IPAddressFieldChanged event.
        /// </summary>
        protected void OnIPAddressFieldChanged(IPAddressFieldChangedEventArgs e)
        {
            if (IPAddressFieldChanged != null)
                IPAddressFieldChanged(this, e);
        }


        //------------------
        //        Code
        //------------------

        private bool mHostIPRanges = false;								
        /// <summary>
        /// Per-field ranges and address bytes are cached here so they survive handle recreation and
        /// can be set before a handle exists.
        /// </summary>
        private readonly int[] mMinRanges = new int[] {0, 0, 0, 0};
        private readonly int[] mMaxRanges = new int[] {255, 255, 255, 255};
        private readonly byte[] mFields = new byte[] {0, 0, 0, 0};
        private bool mIsBlank = true;
        private bool mInHandleCreated = false;
        /// <summary>
        /// -1 means no field focus was requested; ClearAddress resets a requested focus back to
        /// field 0.
        /// </summary>
        private int mInitialFocus = -1;

		public IPAddressControl() 
        {		
            // Set own default paint style. (defaults to UserPaint)
            SetStyle(ControlStyles.UserPaint, false);
        }

        /// <summary>
        /// Clears the current address
        /// </summary>
        public void ClearAddress() 
        {
            if (IsHandleCreated) 
            {
                // Without a handle only the cached fields are cleared; OnHandleCreated skips
                // sending an address while mIsBlank is true.
                SendMessage(Handle, IPM_CLEARADDRESS, 0, 0);
            }
            mIsBlank = true;
            for (int i = 0; i < 4; i++) 
            {
                mFields[i] = 0;
            }
            if (mInitialFocus >= 0)
                mInitialFocus = 0;
        }

        /// <summary>
        /// Sets the allowable range for a field in the control.
        /// </summary>
        /// <remarks>
        /// If the EnableHostIPRanges property is set, this method has
        /// no effect. To set custom ranges you must first set
        /// EnableHostIPRanges to <b>false</b>.
        /// </remarks>
        public void SetRange(int field, int min, int max)
        {
            if (min < 0 || min > 255) 
                throw new ArgumentException(Resources.OpcControls.IpAddressMinRangeException);

            if (max < 0 || max > 255)
                throw new ArgumentException(Resources.OpcControls.IpAddressMaxRangeException);

			// Field indices run 0 to 3, one per octet, matching the four cached range entries.
			if (field < 0 || field >= 4)
				throw new ArgumentException(Resources.OpcControls.IpAddressFieldParameterException);

            // Any explicit range switches off host ranges, including the calls made by
            // EnableHostIPRanges, which sets the flag again afterwards.
            mHostIPRanges = false;
            mMinRanges[field] = min;
            mMaxRanges[field] = max;
            if (IsHandleCreated) 
            {
                // The range is packed as max in the high byte and min in the low byte; for min 1
                // and max 223 that is (223 << 8) + 1 = 57089.
                SendMessage(Handle, IPM_SETRANGE, field, ((max & 0xFF) << 8) + (min & 0xFF));				
            }
        }

        /// <summary>
        /// Sets the focus on the specified field.
        /// </summary>
        public void SetFocus(int field) 
        {
            mInitialFocus = field;
            if (IsHandleCreated) 
            {
                SendMessage(Handle, IPM_SETFOCUS, field, 0);
            }
        }

        /// <summary>
        /// A value indicating whether all fields of the control are empty
        /// </summary>
        public bool IsBlank 
        {
            get 
            {
                if (IsHandleCreated) 
                {
                    // With a live handle the control is asked directly, and the cached flag is
                    // refreshed so it is still right after a handle recreation.
                    mIsBlank = ((int)SendMessage(Handle, IPM_ISBLANK, 0, 0)) != 0;
                }
                return mIsBlank;
            }
        }

        /// <summary>
        /// The value of the control as an IPAddress object
        /// </summary>
        public IPAddress IPAddress 
        {
            get 
            {
                if (IsBlank) 
                    return null;

                // While the handle is being created the control may not yet hold the restored
                // address, so the cached fields are used instead.
                if (IsHandleCreated && !mInHandleCreated) 
                {
                    int iptemp = 0;
                    SendMessage(Handle, IPM_GETADDRESS, 0, ref iptemp);
                    mFields[0] = (byte)((iptemp >> 24) & 0xFF);
                    mFields[1] = (byte)((iptemp >> 16) & 0xFF);
                    mFields[2] = (byte)((iptemp >> 8) & 0xFF);
                    mFields[3] = (byte)(iptemp & 0xFF);
                }

                // The int is built with the first octet in the top byte; HostToNetworkOrder
                // reorders it so IPAddress(long) yields the same octet order, and the mask keeps
                // only the low 32 bits of the long.
                return new IPAddress(0xFFFFFFFF & IPAddress.HostToNetworkOrder(GetIPIntFromBytes(mFields)));
            }

            set 
            {
                if (value == null) 
                {
                    ClearAddress();
                    return;
                }

				byte[] dbytes = value.GetAddressBytes();				
                for (int i = 0; i < 4; i++) 
                {
                    // Only the first four bytes are copied, so the address is expected to be IPv4.
                    mFields[i] = dbytes[i];
                }
                mIsBlank = false;
                if (IsHandleCreated) 
                {
                    SendMessage(Handle, IPM_SETADDRESS, 0, GetIPIntFromBytes(mFields));
                }
            }
        }

        private int GetIPIntFromBytes(byte[] bytes)
        {
            return (bytes[0]<<24) +
                (bytes[1]<<16) +
                (bytes[2]<<8) +
                bytes[3];
        }

        /// <summary>
        /// Sets the ranges so that the address conforms to the IP address
        /// ranges for IP host adddresses as described by the IETF.
        /// </summary>
        public bool EnableHostIPRanges 
        {
            get 
            {
                return mHostIPRanges;
            }

            set 
            {
                if (value) 
                {
                    // First octet 1 to 223 and last octet 1 to 254; the middle two octets stay
                    // unrestricted.
                    SetRange(0, 1, 223);
                    SetRange(1, 0, 255);
                    SetRange(2, 0, 255);
                    SetRange(3, 1, 254);
                }
                mHostIPRanges = value;
            }
        }

		public override string Text 
        {
            get
            {
                if (IsBlank)
                    return "";
                else
                    return IPAddress.ToString();
            }

            set
            {
                IPAddress address;
                // A null or empty string clears the address instead of being passed to the native
                // control.
                if (value == null || value.Length == 0)
                    ClearAddress();
                else if (!IsHandleCreated && IPAddress.TryParse(value, out address))
                    this.IPAddress = address;
                else
                    base.Text = value;
            }
        }

		protected override void CreateHandle() 
        {
            // The common control class must be registered before the first handle is created; a
            // handle recreation reuses the registration.
            if (!RecreatingHandle) 
            {
                IPAddressControl.INITCOMMONCONTROLSEX icc = new IPAddressControl.INITCOMMONCONTROLSEX();
                    icc.dwICC = ICC_INTERNET_CLASSES;
                InitCommonControlsEx(icc);
            }
            base.CreateHandle();
        }

		protected override CreateParams CreateParams 
        {
            get 
            {
                // let the base class do it's thing
                // the docs say we should not use CS_VREDRAW or CS_HREDRAW
                // since this control manages its own painting.		
                CreateParams createParams = base.CreateParams;

                // add in the creation params we want
                createParams.ClassName = "SysIPAddress32";
                // The style bits are ORed onto the base style, so styles set by Windows Forms are
                // kept.
                createParams.Style |= unchecked((int)0x560100C0) ;
                createParams.ExStyle |= EN_KILLFOCUS;

                return createParams;
            }
        }

		protected override Size DefaultSize 
        {
            get 
            {
                return new Size(100, 20);
            }
        }

		protected override void OnHandleCreated(EventArgs e) 
        {
            // this stuff is important for controls that are
            // added to the regular windows forms container class
            // thus being on the same windows message loop
            if (Parent != null && Font == Parent.Font) 
            {
                // A cloned font makes this control own its font instead of sharing the parent's
                // instance.
                Font = (System.Drawing.Font) Parent.Font.Clone();
            }

            // Set before base.OnHandleCreated so change and field notifications raised while
            // ranges and the address are restored are not passed on as user edits.
            mInHandleCreated = true;
            base.OnHandleCreated (e);
            if (IsHandleCreated) 
            {
                // This seems a little complicated,
                // however this is the only way I
                // could get the control to be enabled/disabled.
                if (!Enabled) 
                {
                    // Toggling Enabled forces the disabled state onto the newly created native
                    // window.
                    Enabled = true;
                    Enabled = false;
                }

                // create the IP ranges for the control
                bool hostIPRanges = mHostIPRanges;
                for (int i = 0; i < 4; i++) 
                {
                    // Restores the cached ranges to the new native window, which starts with
                    // default ranges.
                    SetRange(i, mMinRanges[i], mMaxRanges[i]);
                }
                mHostIPRanges = hostIPRanges;

                // Restore IP address from previous (now destroyed) control.
                // Also set focus if initial focus thing was set
                if (!mIsBlank)
                    SendMessage(Handle, IPM_SETADDRESS, 0, GetIPIntFromBytes(mFields));

                // A focus request made before the handle existed is applied now.
                if (mInitialFocus != -1)
                    SendMessage(Handle, IPM_SETFOCUS, mInitialFocus, 0);

                // Only cleared when a handle exists; otherwise notifications stay suppressed until
                // the next handle is created.
                mInHandleCreated = false;
            }			
        }

		protected override void WndProc(ref Message m) 
        {
            switch (m.Msg) 
            {
                // get the dlg code so arrow/tab keys work as expected
                // seems to work for KeyPreview = true forms,
                // but not for children of the form.
                // winproc developer hates them too.				
                case 0x87: // WM_GETDLGCODE
                    // The base result is kept and only the arrow-key flag is added, so Tab
                    // handling is left as the base returns it.
                    WmGetDlgCode(ref m);
                    break;

                // handle commands reflected from the parent
                case 0x2111: // OCM__BASE + 0x111 (0x2000 + WM_COMMAND)
                    // WM_COMMAND
                    WmReflectCommand(ref m);
                    break;

                // handle notifications reflected from the parent
                case 0x204e: // OCM__BASE + 0x4e (0x2000 + WM_NOTIFY)
                    // WM_NOTIFY
                    WmReflectNotify(ref m);
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

		// use this little routine to specify we want arrow 
        // key messages sent to control
        private void WmGetDlgCode(ref Message m) 
        {
            base.WndProc(ref m);
            // Bit 0x1 requests arrow key messages for this control.
            m.Result = new IntPtr(m.Result.ToInt64() | 0x1);
        }

        private void WmReflectCommand(ref Message m) 
        {
            // The notification code is in the high word of WParam; the low word holds the control
            // id.
            switch (m.WParam.ToInt64() >> 16) 
            {
                case 0x100: // EN_SETFOCUS
                    Select();
                    break;
                case 0x300:	// EN_CHANGE
                    // Changes caused by restoring the address during handle creation do not raise
                    // TextChanged.
                    if (!mInHandleCreated) 
                    {
                        OnTextChanged(EventArgs.Empty);
                    }
                    break;

                case 0x200: // EN_KILLFOCUS
                default:
                // no default
                    break;
            }

            // "Reflected messages may not be modified."
            base.WndProc(ref m);
            // m.Result should be 0 by default.			
        }

        private void WmReflectNotify(ref Message m) 
        {
            NMHDR nmhdr = (NMHDR) m.GetLParam(typeof(NMHDR));
            // Field changes are ignored while the handle is being set up, as with EN_CHANGE.
            if (nmhdr.code == IPN_FIELDCHANGED && !mInHandleCreated) 
            {
                NMIPADDRESS nmipaddress = (NMIPADDRESS) m.GetLParam(typeof(NMIPADDRESS));
                int field = nmipaddress.iField;
                int newValue = nmipaddress.iValue;
                // The field index from the notification is used directly as an array index, so it
                // must be within 0 to 3.
                bool inRange = (nmipaddress.iValue >= mMinRanges[nmipaddress.iField] &&
                                       nmipaddress.iValue <= mMaxRanges[nmipaddress.iField]);
                // The event reports out-of-range values but does not reject them.
                OnIPAddressFieldChanged(new IPAddressFieldChangedEventArgs(field, newValue, inRange));
            }

            // "Reflected messages may not be modified."
            base.WndProc(ref m);
            // m.Result should be 0 by default.			
        }

    }
}
