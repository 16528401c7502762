using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// An edit control for entering IP addresses.
    /// </summary>
    /// <remarks>
    /// <para>Use this control to request an IP address from the user. Create the control, and use the
    /// Fields property to get and set individual values, and the IPAddress property to get and
    /// set the entire address.</para>
    /// <para>You can prevent the user from entering certain IP addresses by setting the range of
    /// values that the control will accept. Set the minimum and maximum values for any of the
    /// fields by using the SetFieldRange method.</para>
    /// </remarks>
    public class IPAddressControl : Control
    {
        #region Invocation
            /// <summary>
            /// Emitted to your code when the value of one of the fields has changed.
            /// </summary>
            /// <param name="e">The event data.</param>
            protected void OnIPAddressFieldChanged(IPAddressFieldChangedEventArgs e)
            {
                if (IPAddressFieldChanged != null)
                    IPAddressFieldChanged(this, e);
            }

            #region Win32 Inerop
                [StructLayout(LayoutKind.Sequential, Pack=1)]
                private class INITCOMMONCONTROLSEX
                {
                    /// <summary>
                    /// dwSize is 8 because the struct holds two 4-byte ints packed with Pack=1;
                    /// comctl32 checks this size.
                    /// </summary>
                    public int dwSize = 8;
                    public int dwICC;
                }

                [StructLayout(LayoutKind.Sequential)]
                private struct NMHDR
                {
                    public IntPtr hwndFrom;
                    public int idFrom;
                    public int code;
                }

                [StructLayout(LayoutKind.Sequential)]
                private struct NMIPADDRESS
                {
                    public NMHDR nmhdr;
                    public int iField;
                    public int iValue;
                }
                // Interop signature of the Win32 API function SendMessage.
                [DllImport("user32.dll")]private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wparam, int lparam);
                /// <summary>
                /// ref overload lets IPM_GETADDRESS write the packed address back into an int.
                /// </summary>
                [DllImport("user32.dll")]private static extern IntPtr SendMessage(IntPtr hWnd, int msg,int wparam, ref int lparam);

                // Interop signature of the Win32 API function InitCommonControlsEx.
                [DllImport("comctl32.dll")]private static extern bool InitCommonControlsEx(INITCOMMONCONTROLSEX icc);
            #endregion
        #endregion

        #region Constants
            /// <summary>
            /// This member is reserved.
            /// </summary>
            private const int ICC_INTERNET_CLASSES = 0x00000800;
            /// <summary>
            /// This member is reserved.
            /// </summary>
            private const int WM_USER = 0x00000400;
        #endregion

        #region IPMessages
            private const int IPM_CLEARADDRESS = WM_USER + 100;
            private const int IPM_SETADDRESS   = WM_USER + 101;
            private const int IPM_GETADDRESS   = WM_USER + 102;
            private const int IPM_SETRANGE     = WM_USER + 103;
            private const int IPM_SETFOCUS     = WM_USER + 104;
            private const int IPM_ISBLANK      = WM_USER + 105;
        #endregion

        /// <summary>
        /// This member is reserved.
        /// </summary>
        private const int EN_SETFOCUS  = 0x0100;

        /// <summary>
        /// This member is reserved.
        /// </summary>
        private const int EN_KILLFOCUS = 0x0200;

        /// <summary>
        /// This member is reserved.
        /// </summary>
        private const int EN_CHANGE    = 0x0300;

        #region Notifications
            /// <summary>
            /// IPN_FIELDCHANGED is IPN_FIRST (-860), the notification sent when the user leaves an
            /// edited field.
            /// </summary>
            private const int IPN_FIELDCHANGED = -860;
        #endregion

        #region Events
            /// <summary>
            /// Occurs when the IP address value for one of the four fields changes.
            /// </summary>
            public event IPAddressFieldChangedEventHandler IPAddressFieldChanged;
            public delegate void IPAddressFieldChangedEventHandler(object sender, IPAddressFieldChangedEventArgs e);
        #endregion


        /// <summary>
        /// Ranges and fields are cached here so they can be reapplied when the native handle is
        /// created or recreated.
        /// </summary>
        private readonly int[] mMinRanges = new int[4];
        private readonly int[] mMaxRanges = new int[] {255, 255, 255, 255};
        private readonly byte[] mFields = new byte[4];
        private bool mIsBlank = true;
        private bool mHostIPRanges;

        /// <summary>
        /// -1 means no focus request; any other value is applied by OnHandleCreated once the handle
        /// exists.
        /// </summary>
        private int mInitialFocus = -1;
        /// <summary>
        /// True while cached state is pushed into a new handle, so the change notifications this
        /// causes are not reported as user edits.
        /// </summary>
        private bool mInHandleCreated;

        /// <summary>
        /// Initializes a new instance of the <see cref="IPAddressControl"/> class.
        /// </summary>
        public IPAddressControl()
        {
            // The native SysIPAddress32 window does its own drawing.
            SetStyle(ControlStyles.UserPaint, false);
        }

        #region Manipulation Methods
        /// <summary>
        /// Erases any numerical content from the four IP address edit boxes.
        /// </summary>
        /// <remarks>
        /// This method clears all four fields of the IP address control, thus
        /// clearing the entire IP address. After using this method, IsBlank returns true.
        /// </remarks>
        public void ClearAddress()
        {
            if (IsHandleCreated)
                SendMessage(Handle, IPM_CLEARADDRESS, 0, 0);

            mIsBlank = true;
            for (int i = 0; i < 4; i++)
                mFields[i] = 0;
            // A pending focus request is kept but moved to the first field, since the address has
            // been cleared.
            if (mInitialFocus >= 0)
                mInitialFocus = 0;
        }


        /// <summary>
        /// Sets the range of allowable values for an individual field in the IP control.
        /// </summary>
        /// <param name="field">The zero-based index of the field to which to assign the range.</param>
        /// <param name="min">The minimum allowable value for the field.</param>
        /// <param name="max">The maximum allowable value for the field.</param>
        /// <remarks>Valid values for the fields are 0 through 255.</remarks>
        public void SetRange(int field, int min, int max)
        {
            if (min < 0 || min > 255)
                throw new ArgumentException(Resources.EditControls.IpAddressMinRangeException);

            if (max < 0 || max > 255)
                throw new ArgumentException(Resources.EditControls.IpAddressMaxRangeException);

            if (field < 0 || field >= 4)
                throw new ArgumentException(Resources.EditControls.IpAddressFieldParameterException);

            // Any explicit range turns EnableHostIPRanges off, even when called from that
            // property's own setter, which resets the flag afterwards.
            mHostIPRanges = false;

            mMinRanges[field] = min;
            mMaxRanges[field] = max;

            if (IsHandleCreated)
                SendMessage(Handle, 
                    IPM_SETRANGE, field, ((max & 0xff) << 8) + (min & 0xff));
        }

        /// <summary>
        /// Sets input focus to a field in the IP address control.
        /// </summary>
        /// <param name="field">
        /// The zero-based index of the desired field. This value must be 0, 1, 2, or 3.
        /// </param>
        /// <remarks>
        /// If the user subsequently presses TAB or SHIFT+TAB, clicks the mouse in a field, or changes
        /// the focus to a different window, the focus moves away from the field indicated in the field
        /// parameter. If focus is indicated to a field made invalid due to range settings, the first
        /// valid field, beginning with field 0 and searching upward, is given focus.
        /// </remarks>
        public void SetFocus(int field)
        {
            mInitialFocus = field;
            if (IsHandleCreated)
                SendMessage(Handle, IPM_SETFOCUS, field, 0);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the IP address control is blank.
        /// </summary>
        /// <value>If the control is blank, <c>true</c>; otherwise, <c>false</c>.</value>
        public bool IsBlank
        {
            get{
                // With a handle the native control is the source of truth; without one the cached
                // flag is used.
                if(IsHandleCreated)
                    mIsBlank = (long)SendMessage(Handle, IPM_ISBLANK, 0, 0) != 0;
                return mIsBlank;
            }
        }


        /// <summary>
        /// Gets or sets the IP address stored in the control.
        /// </summary>
        /// <value>An <see cref="IPAddress"/> object containing the IP address.</value>
        public IPAddress IPAddress
        {
            get
            {
                // Reading the IPAddress is supposed to return null if the control is blank.
                if (IsBlank)
                    return null;
                
                // Handle may not be created at this point. We don't want to create it, or we will
                // mess up the mapping of the Range properties.
                if (IsHandleCreated && !mInHandleCreated)
                {
                    int address = 0;
                    SendMessage(Handle, IPM_GETADDRESS, 0, ref address);
                    mFields[0] = (byte)((address >> 24) & 0xff);
                    mFields[1] = (byte)((address >> 16) & 0xff);
                    mFields[2] = (byte)((address >>  8) & 0xff);
                    mFields[3] = (byte)( address        & 0xff);
                }

                // HostToNetworkOrder puts field 0 in the lowest byte, matching IPAddress(long).
                // The mask keeps the value 32-bit, since a first field of 128 or more makes the
                // int negative.
                return new IPAddress(0x00000000FFFFFFFF & IPAddress.HostToNetworkOrder(GetIPIntFromBytes(mFields)));
            }
            set
            {
                // Setting it to null should blank it.
                if (value == null)
                {
                    ClearAddress();
                    return;
                }

                // Otherwise, split it into pieces.
                byte[] bytes = value.GetAddressBytes();
                // Assumes an IPv4 address; the loop reads four bytes, and only the first four of a
                // longer IPv6 address would be copied.
                for (int i = 0; i < 4; i++)
                    mFields[i] = bytes[i];

                // Fields are cached first, so an address set before the handle exists is applied
                // in OnHandleCreated.
                mIsBlank = false;
                if (IsHandleCreated)
                    SendMessage(Handle, 
                        IPM_SETADDRESS, 0, GetIPIntFromBytes(mFields));
            }
        }

        /// <summary>
        /// Converts an array of 4 bytes to an int.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>The address as an int.</returns>
        private int GetIPIntFromBytes(byte[] bytes)
        {
            return (bytes[0] << 24) + (bytes[1] << 16)
                + (bytes[2] << 8) + (bytes[3]);
        }

        /// <summary>
        /// Host ranges allow 1-223 in the first field and 1-254 in the last, which excludes network
        /// 0, the multicast and higher classes, and host addresses 0 and 255.
        /// </summary>
        public bool EnableHostIPRanges
        {
            get
            {
                return mHostIPRanges;
            }
                
            set
            {
                // Setting false only clears the flag; ranges set earlier stay in effect.
                if (value == true)
                {
                    SetRange(0, 1, 223);
                    SetRange(1, 0, 255);
                    SetRange(2, 0, 255);
                    SetRange(3, 1, 254);
                }

                mHostIPRanges = value;
            }
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// Gets or sets the IP address as a string.
        /// </summary>
        /// <returns>A string containing the IP address in "a.b.c.d" form. The default is an empty string.</returns>
        /// <remarks>
        /// Setting the Text property with a valid IP address is a convenient way to directly assign
        /// an IP address to the control.
        /// </remarks>
        public override string Text
        {
            get
            {
                if (IsBlank)
                    return "";
                else
                    return this.IPAddress.ToString();
            }
            set
            {
                IPAddress address;
                if (value == null || value.Length == 0)
                    ClearAddress();
                else if (!IsHandleCreated && IPAddress.TryParse(value, out address))
                    this.IPAddress = address;
                else
                    base.Text = value;
            }
        }

        /// <summary>
        /// Creates the handle.
        /// </summary>
        protected override void CreateHandle()
        {
            // Common control classes are registered once; a recreated handle reuses that
            // registration.
            if (!RecreatingHandle)
            {
                INITCOMMONCONTROLSEX icc  = new INITCOMMONCONTROLSEX();
                icc.dwICC = ICC_INTERNET_CLASSES;
                InitCommonControlsEx(icc);
            }

            base.CreateHandle();
        }

        /// <summary>
        /// Gets the creation params.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams param = base.CreateParams;
                param.ClassName = "SysIPAddress32";
                // Style bits are a fixed mask of child, visible and related window style flags
                // that the native class needs.
                param.Style |= 0x560100C0;
                param.ExStyle |= EN_KILLFOCUS;
                return param;
            }
        }

        /// <summary>
        /// Gets the default size.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(100, 20);
            }
        }

        /// <summary>
        /// Handles the handle created.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// At the time the handle is created, we must initialize our child controls.
        /// </remarks>
        protected override void OnHandleCreated(EventArgs e)
        {

            // Is our parent not null and that our font hasn't been set explicitly
            if(Parent != null && (object)this.Font == (object)Parent.Font)
            {
                // Cloning gives the control its own font instead of the parent's instance, which
                // appears to be needed for the native window to keep its font.
                this.Font = (Font)Parent.Font.Clone();
            }

            mInHandleCreated = true;
            base.OnHandleCreated(e);
            if (IsHandleCreated)
            {
                // Toggling Enabled forces the disabled state onto the new native window, which
                // does not take the managed value on its own.
                if (!Enabled)
                {
                    Enabled = true;
                    Enabled = false;
                }
                // Replays the cached ranges, address and focus into the new handle in this order,
                // so the address is checked against its final ranges.
                bool hostIPRanges = mHostIPRanges;
                for (int i = 0; i < 4; i++)
                    SetRange(i, mMinRanges[i], mMaxRanges[i]);
                mHostIPRanges = hostIPRanges;
                if (!mIsBlank)
                    SendMessage(Handle, IPM_SETADDRESS, 0, GetIPIntFromBytes(mFields));
                if (mInitialFocus != -1)
                    SendMessage(Handle, IPM_SETFOCUS, mInitialFocus, 0);
                mInHandleCreated = false;
            }
        }

        /// <summary>
        /// Processes the specified window message.
        /// </summary>
        /// <param name="m">A Windows <see cref="System.Windows.Forms.Message"/> object.</param>   
        /// <remarks>
        /// If the window message received by the control's window procedure is WM_GETDLGCODE, the
        /// message is directed to the <see cref="WmGetDlgCode"/> method. If the window message received
        /// by the control's window procedure is WM_REFLECT | WM_COMMAND, the message is directed to the
        /// <see cref="WmReflectCommand"/> method. If the window message received by the control's window
        /// procedure is WM_REFLECT | WM_NOTIFY, the message is directed to the
        /// <see cref="WmReflectNotify"/> method.
        /// </remarks>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // 0x87 is WM_GETDLGCODE; 0x2111 and 0x204e are WM_COMMAND and WM_NOTIFY reflected
                // back by WinForms (0x2000 + message).
                case 0x87:
                    WmGetDlgCode(ref m);
                    break;
                case 0x2111:
                    WmReflectCommand(ref m);
                    break;
                case 0x204e:
                    WmReflectNotify(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Wms the get DLG code.
        /// </summary>
        /// <param name="m">A Windows <see cref="System.Windows.Forms.Message"/> object.</param>
        /// <remarks>
        /// Registers with Windows that the application wants to handle arrow keystrokes.
        /// </remarks>
        private void WmGetDlgCode(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            // DLGC_WANTARROWS
            m.Result = (IntPtr)(m.Result.ToInt64() | 0x0001);
        }

        /// <summary>
        /// WM_REFLECT_COMMAND handler.
        /// </summary>
        /// <param name="m">A Windows <see cref="System.Windows.Forms.Message"/> object.</param>
        /// <remarks>
        /// Handles reflected Windows command messages to handle the change in focus from one
        /// control to another.
        /// </remarks>
        private void WmReflectCommand(ref System.Windows.Forms.Message m)
        {
            // The high word of wParam carries the EN_ notification code.
            switch (m.WParam.ToInt64() >> 16)
            {
                case EN_SETFOCUS:
                    Select();
                    break;
                case EN_KILLFOCUS:
                    break;
                case EN_CHANGE:
                    // Only trigger the change if we are done loading the value.
                    if (!mInHandleCreated)
                        base.OnTextChanged(System.EventArgs.Empty);
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// WM_REFLECT_NOTIFY handler.
        /// </summary>
        /// <param name="m">A Windows <see cref="System.Windows.Forms.Message"/> object.</param>
        /// <remarks>
        /// Handles reflected Windows notification messages to handle the change in value
        /// of an IP field.
        /// </remarks>
        private void WmReflectNotify(ref System.Windows.Forms.Message m)
        {
            if (((NMHDR)m.GetLParam(typeof(NMHDR))).code == IPN_FIELDCHANGED 
                && !mInHandleCreated)
            {
                NMIPADDRESS ip = (NMIPADDRESS) m.GetLParam(typeof(NMIPADDRESS));
                int field = ip.iField;
                int newVal = ip.iValue;
                // The range check uses the cached ranges, so it matches the native control only if
                // ranges were set through SetRange.
                bool inRange = 
                    ip.iValue >= mMinRanges[ip.iField] && ip.iValue <= mMaxRanges[ip.iField];
                OnIPAddressFieldChanged(new IPAddressFieldChangedEventArgs(field, newVal, inRange));
            }
            base.WndProc(ref m);
        }
        #endregion
    }
}
