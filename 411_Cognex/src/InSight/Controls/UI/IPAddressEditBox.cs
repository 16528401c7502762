/*
 * Lets a user edit a four-part dotted address in four small text boxes. Each box carries an
 * IpFieldInfo in its Tag that holds its left and right neighbours, its index and its allowed
 * range. Keystrokes pass through editor_KeyDown (arrow navigation and Ctrl+C/V), editor_KeyPress
 * (dot and space handling, auto-advance) and editor_TextChanging (rejects non-numeric text and
 * caps it at 255). editor_TextChanged then clamps the value to the field's range and raises the
 * field, property and text events. The IPAddress and Text properties convert between the boxes and
 * an IPAddress, using mIsBlank as a cached blank flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Net;
using System.Windows.Forms;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Resources;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Label = Telerik.WinControls.UI.RadLabel;
using TextBox = Telerik.WinControls.UI.RadTextBox;

namespace Cognex.InSight.Controls.UI {
    public partial class IPAddressEditBox : UserControl, INotifyPropertyChanged, IBoundsCheckOverride,
        IProvideControlsForTextBoundsVerification, ICognexControl {

        /// <summary>
        /// Order matters: element i holds byte i of the address, and the IPAddress getter and
        /// setter index it that way.
        /// </summary>
        private TextBox[] mIpFields;
        private Label[] mLabels;
        /// <summary>
        /// A value of -1 means no field was requested, so nothing is focused on load; SetFocus
        /// stores a real index here.
        /// </summary>
        private int mInitialFocus = -1;
        /// <summary>
        /// Cached because IsBlank only recomputes it from the boxes once the window handle exists.
        /// </summary>
        private bool mIsBlank;
        /// <summary>
        /// Records only the last EnableHostIPRanges value; setting it to false does not undo ranges
        /// already applied.
        /// </summary>
        private bool mHostIpRanges;

        /// <summary>
        /// editor_TextChanged always passes true for inRange, so handlers cannot use that flag to
        /// spot a clamped value.
        /// </summary>
        public class IPAddressFieldChangedEventArgs : EventArgs {
            private readonly int mField;
            private readonly int mNewValue;
            private readonly bool mInRange;

            public IPAddressFieldChangedEventArgs(int field, int newValue, bool inRange) {
                mField = field;
                mNewValue = newValue;
                mInRange = inRange;
            }

            public int FieldIndex {
                get { return mField; }
            }

            public int NewValue {
                get { return mNewValue; }
            }

            public bool InRange {
                get { return mInRange; }
            }
        }

        public delegate void IPAddressFieldChangedEventHandler(object sender, IPAddressFieldChangedEventArgs e);

        public event IPAddressFieldChangedEventHandler IPAddressFieldChanged;

        protected void OnIPAddressFieldChanged(IPAddressFieldChangedEventArgs e) {
            if (IPAddressFieldChanged != null) IPAddressFieldChanged(this, e);
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the boxes that
        /// InitializeFieldsArray collects. InitializeKeyEvents and the border loop below then
        /// depend on mIpFields being filled.
        /// </summary>
        public IPAddressEditBox() {
            InitializeComponent();
            InitializeFieldsArray();
            InitializeKeyEvents();
            InitializeFieldInfo();
            InitializeSizeInfo();

            this.DoubleBuffered = true;
            mIsBlank = true;
            foreach (TextBox editor in mIpFields) {
                // Hides the inner border after InitializeFieldsArray set the FourBorders style, so
                // the outer panel draws the only frame.
                editor.TextBoxElement.ShowBorder = false;
            }
        }

        /// <summary>
        /// An event that is raised when a property of the control has changed. 
        /// The event handler receives an event args that contains the name of the
        /// property that has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called once a property value has changed. Will notify the event handle of the 
        /// PropertyChanged event that takes the property name as a parameter.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected virtual void OnPropertyChanged (String propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A variation of the OnPropertyChanged method that allows notification of multiple
        /// properties changing at the same time.
        /// </summary>
        /// <param name="propertyNames">The names of the properties that have changed.</param>
        protected virtual void OnPropertyChanged (params string[] propertyNames) {
            foreach (var prop in propertyNames) {
                OnPropertyChanged(prop);
            }
        }

        /// <summary>
        /// Read-only property that gets whether the control is blank.
        /// </summary>
        public bool IsBlank {
            get {
                // Before a handle exists, the cached flag set by the IPAddress setter or
                // ClearAddress is returned instead. Once a handle exists, emptying all four boxes
                // by hand makes the control blank again.
                if (IsHandleCreated) {
                    mIsBlank = mIpFields.All(f => string.IsNullOrEmpty(f.Text));
                }
                return mIsBlank;
            }
        }

        /// <summary>
        /// Gets or sets the IP address that the control is currently showing.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPAddress IPAddress {
            get {
                if (IsBlank) {
                    return null;
                }
                // Empty or unparseable boxes become 0. For example, boxes "192", "", "1", "" give
                // 192.0.1.0.
                byte[] bytes = (from t in mIpFields select GetFieldValue(t)).ToArray();
                return new IPAddress(bytes);
            }
            set {
                if (value == null) {
                    ClearAddress();
                    return;
                }
                var bytes = value.GetAddressBytes();
                // An address whose byte count is not four, such as an IPv6 address with 16 bytes,
                // is silently ignored and the boxes are left as they were.
                if (bytes.Length != mIpFields.Length) {
                    return;
                }
                // Set before writing the boxes so IsBlank reports false even when no handle exists
                // yet.
                mIsBlank = false;
                for (int i = 0; i < bytes.Length; i++) {
                    // Writing a box fires its TextChanged handler, which clamps the octet to that
                    // field's range. With host ranges on, a first byte of 0 is shown as 1.
                    SetFieldValue(mIpFields[i], bytes[i]);
                }
                OnPropertyChanged("Text");
                OnTextChanged(System.EventArgs.Empty);
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text {
            get {
                if (IsBlank) {
                    return "";
                }
                return IPAddress.ToString();
            }
            set {
                if (string.IsNullOrEmpty(value)) {
                    ClearAddress();
                    return;
                }
                IPAddress address;
                // Text that does not parse leaves the current address unchanged. Parsed text still
                // goes through the IPAddress setter, so a non-four-byte result is dropped there.
                if (IPAddress.TryParse(value, out address)) {
                    IPAddress = address;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the control is enabled to set host IP ranges. When set to true
        /// the control will enable the host IP range for the components of the IP address.
        /// </summary>
        public bool EnableHostIPRanges {
            get { return mHostIpRanges; }
            set {
                if (value) {
                    // Applies the host ranges: first octet 1 to 223, middle octets 0 to 255, last
                    // octet 1 to 254. SetRange clamps each box's current text straight away.
                    SetRange(0, 1, 223);
                    SetRange(1, 0, 255);
                    SetRange(2, 0, 255);
                    SetRange(3, 1, 254);
                }
                mHostIpRanges = value;
            }
        }

        /// <summary>
        /// Clear the currently displayed IP address.
        /// </summary>
        public void ClearAddress() {
            Array.ForEach(mIpFields, f => f.Clear());
            mIsBlank = true;
            // Resets the focus target to the first box, but only if a target was set earlier. That
            // way a control that never asked for focus still does not grab it on load.
            if (mInitialFocus >= 0) mInitialFocus = 0;
        }

        /// <summary>
        /// Sets the valid range for one of the individual octets that make up the IP address.
        /// </summary>
        /// <param name="field">Index of octet to set the range for.</param>
        /// <param name="min">Minimum allowed octet value.</param>
        /// <param name="max">Maximum allowed octet value.</param>
        public void SetRange(int field, int min, int max) {
            // The checks run in this order, so a bad min is reported before a bad field index. The
            // field bound is the literal 4, which matches the four boxes.
            if (min < 0 || min > 255) {
                throw new ArgumentException(UIControls.IpAddressMinRangeException);
            }
            if (max < 0 || max > 255) {
                throw new ArgumentException(UIControls.IpAddressMaxRangeException);
            }
            if (min > max) {
                throw new ArgumentException(UIControls.IpAddressMinGreaterThanMaxException);
            }
            if (field < 0 || field >= 4) {
                throw new ArgumentException(UIControls.IpAddressFieldParameterException);
            }
            // Changes the IpFieldInfo built in InitializeFieldInfo in place, then re-applies the
            // range to the current text. For example, text "0" with min 1 becomes "1".
            IpFieldInfo info = (IpFieldInfo) mIpFields[field].Tag;
            info.Min = min;
            info.Max = max;
            info.Clamp();
        }

        /// <summary>
        /// Sets the focus to the specified octet, or to the first empty one when the index is out of range.
        /// </summary>
        /// <param name="field">Index of the octet to set the focus to.</param>
        public void SetFocus(int field) {
            if (field < 0 || field >= mIpFields.Length) {
                // An index out of range picks the first empty box, or box 0 when all are filled.
                // For example, SetFocus(-1) with boxes "10", "20", "", "" focuses index 2.
                TextBox focusEdit = mIpFields.FirstOrDefault(f => string.IsNullOrEmpty(f.Text));
                field = focusEdit != null ? ((IpFieldInfo) focusEdit.Tag).Index : 0;
            }
            // Stored so that IPAddressEditBox_Load can focus the same box if this is called before
            // the control loads.
            mInitialFocus = field;
            FocusField(mInitialFocus);
        }

        /// <summary>
        /// Event callback that is called when the control is enabled or disabled.
        /// </summary>
        /// <param name="e">Event parameters.</param>
        protected override void OnEnabledChanged (EventArgs e) {
            base.OnEnabledChanged(e);
            UpdateBackColors();
        }

        /// <summary>
        /// Event callback that is called when the  control is loaded.
        /// </summary>
        /// <param name="e">Event parameters.</param>
        protected override void OnLoad (EventArgs e) {
            base.OnLoad(e);
            UpdateBackColors();
        }

        private void InitializeFieldsArray() {
            mIpFields = new [] {txtIp1, txtIp2, txtIp3, txtIp4};
            mLabels = new [] {radLabel1, radLabel2, radLabel3};
            foreach (TextBox editor in mIpFields) {
                editor.TextBoxElement.Border.BoxStyle = BorderBoxStyle.FourBorders;
            }
        }

        private void InitializeKeyEvents() {
            foreach (RadTextBox editor in mIpFields) {
                // Every box shares the same four handlers; each handler finds its own box through
                // the sender and its Tag.
                editor.KeyDown += editor_KeyDown;
                editor.KeyPress += editor_KeyPress;
                editor.TextChanged += editor_TextChanged;
                editor.TextChanging += editor_TextChanging;
            }
        }

        private void InitializeFieldInfo() {
            // The neighbour links form a chain; the null at each end makes FocusLeft or FocusRight
            // return false there. Every field starts with the full 0 to 255 range.
            txtIp1.Tag = new IpFieldInfo(txtIp1, null, txtIp2, 0, 0, 255);
            txtIp2.Tag = new IpFieldInfo(txtIp2, txtIp1, txtIp3, 1, 0, 255);
            txtIp3.Tag = new IpFieldInfo(txtIp3, txtIp2, txtIp4, 2, 0, 255);
            txtIp4.Tag = new IpFieldInfo(txtIp4, txtIp3, null, 3, 0, 255);
        }

        private void InitializeSizeInfo() {
            // Pins the height at 20, while a width of 0 leaves the width unconstrained.
            MinimumSize = new Size(0, 20);
            MaximumSize = new Size(0, 20);
        }

        private void FocusField(int field) {
            // Ignores the default -1 and any other index out of range, so callers can pass
            // mInitialFocus without checking it.
            if (-1 < field && field < mIpFields.Length) {
                TextBox editor = mIpFields[field];
                editor.Focus();
                editor.SelectAll();
            }
        }

        private byte GetFieldValue(RadTextBox txtIp) {
            if (string.IsNullOrEmpty(txtIp.Text)) {
                return 0;
            }
            byte value;
            // Text that does not fit in a byte, which the range handling should prevent, is read
            // as 0 rather than throwing.
            if (!byte.TryParse(txtIp.Text, out value)) {
                return 0;
            }
            return value;
        }

        private void SetFieldValue(RadTextBox txtIp, byte value) {
            txtIp.Text = value.ToString();
        }

        private void UpdateBackColors() {
            // Reads the back color the themed inner text element actually uses. Called on load and
            // on enable changes, it keeps the panel, the control and every box the same shade in
            // both states.
            Color backColor = (Color) txtIp1.TextBoxElement.TextBoxItem.GetValue(VisualElement.BackColorProperty);
            // Transparent so the panel's color shows through the gaps between boxes and behind the
            // dot labels.
            tableLayoutPanel1.BackColor = Color.Transparent;
            radPanel1.BackColor = backColor;
            BackColor = backColor;
            foreach (Label lab in mLabels) {
                lab.BackColor = Color.Transparent;
            }
            foreach (RadTextBox editor in mIpFields) {
                editor.BackColor = backColor;
            }
        }

        IEnumerable<Control> IProvideControlsForTextBoundsVerification.GetControlsForTextBoundsVerification() {
            return new List<Control>(mIpFields);
        }

        void editor_KeyDown (object sender, KeyEventArgs e) {
            RadTextBox editor = (RadTextBox) sender;
            IpFieldInfo info = (IpFieldInfo)editor.Tag;
            // Copy and paste are only intercepted on the first box. If TryCopyOrPaste returns
            // false, the key falls through to the box's normal handling.
            if (editor == mIpFields[0] && e.Control) {
                if (e.KeyCode == Keys.V || e.KeyCode == Keys.C) {
                    if (TryCopyOrPaste(e.KeyCode == Keys.V)) {
                        e.Handled = e.SuppressKeyPress = true;
                        return;
                    }
                }
            }
            // Left with the caret at the start and no selection moves to the previous box. On the
            // first box FocusLeft returns false and the key is left alone.
            if (e.KeyCode == Keys.Left && editor.SelectionStart == 0 && editor.SelectionLength == 0) {
                if (info.FocusLeft()) {
                    e.Handled = e.SuppressKeyPress = true;
                    return;
                }
            }

            // Right with the caret at the end of the text moves to the next box; on the last box
            // nothing is suppressed.
            if (e.KeyCode == Keys.Right && editor.SelectionStart == editor.Text.Length) {
                if (info.FocusRight()) {
                    e.Handled = e.SuppressKeyPress = true;
                }
            }
        }

        private bool TryCopyOrPaste(bool shouldPaste) {
            try {
                if (shouldPaste) {
                    string text = "";
                    IPAddress address = null;
                    if (SafeClipboard.TryGetText(out text)
                        && !string.IsNullOrWhiteSpace(text)
                        && IPAddress.TryParse(text, out address)
                        && text.Count(c => c == '.') == 3) {
                        
                        IPAddress = address;
                        // Leaves the caret at the end of the last box once the whole address is
                        // filled in.
                        mIpFields[3].Focus();
                        mIpFields[3].SelectionStart = mIpFields[3].Text.Length;
                        return true;
                    }
                } else if (mIpFields[0].SelectedText == "") {
                    SafeClipboard.SetText(Text, TextDataFormat.UnicodeText);
                    return true;
                }
            } catch {}
            return false;
        }
  
        void editor_KeyPress (object sender, KeyPressEventArgs e) {
            RadTextBox editor = (RadTextBox) sender;
            IpFieldInfo info = (IpFieldInfo) editor.Tag;
            // A typed dot never reaches the text and jumps to the next box. A space is marked
            // handled here, but the checks below may change that.
            if (e.KeyChar == '.') {
                info.FocusRight();
                e.Handled = true;
            } else if (e.KeyChar == ' ') {
                e.Handled = true;
            }
            // Typing a third digit at the end of a two-character box moves focus to the next box,
            // so typing "192" then continues in the following octet.
            if (Char.IsNumber(e.KeyChar) && editor.Text.Length == 2 && editor.SelectionStart == 2) {
                info.FocusRight();
                return;
            }

            // A space with no selection advances. On the last box FocusRight returns false, which
            // resets Handled to false and leaves the key to the box.
            if (e.KeyChar == ' ' && editor.SelectionLength == 0) {
                e.Handled = info.FocusRight();
                return;
            } else if (e.KeyChar == ' ') {
                e.Handled = true;
                SystemSounds.Beep.Play();
                return;
            }
        }

        void editor_TextChanged (object sender, EventArgs e) {
            RadTextBox editor = (RadTextBox) sender;
            IpFieldInfo info = ((IpFieldInfo) editor.Tag);
            info.Clamp();
            // info.Value reads the text that Clamp has just adjusted, so listeners see the clamped
            // octet.
            OnIPAddressFieldChanged(new IPAddressFieldChangedEventArgs(info.Index, info.Value, true));
            // Raises changes for both properties, since each is derived from the same four boxes.
            OnPropertyChanged("IPAddress", "Text");
            OnTextChanged(EventArgs.Empty);
        }

        void editor_TextChanging (object sender, TextChangingEventArgs e) {
            // An empty box is always allowed so the user can delete an octet completely.
            if (e.NewValue == String.Empty) {
                return;
            }
            int value;
            // Non-numeric or negative text, such as "-" or "1a", is cancelled with a beep. Text
            // above 255 is replaced rather than cancelled; for example, typing 9 after "30" gives
            // "309", which becomes "255".
            if (Int32.TryParse(e.NewValue, out value) && value >= 0) {
                if (value > 255) {
                    var box = (TextBox) sender;
                    box.Text = "255";
                }
            } else {
                e.Cancel = true;
                SystemSounds.Beep.Play();
            }
            return;
        }

        private void IPAddressEditBox_Load(object sender, EventArgs e) {
            // Focuses the box chosen by an earlier SetFocus call; with the default -1, FocusField
            // does nothing.
            FocusField(mInitialFocus);
        }

        /// <summary>
        /// Per-box state held in each box's Tag. It links neighbours for keyboard navigation and
        /// holds the range that Clamp enforces.
        /// </summary>
        private class IpFieldInfo {
            private readonly RadTextBox mOwner;
            private readonly RadTextBox mLeft;
            private readonly RadTextBox mRight;

            public IpFieldInfo(RadTextBox owner, RadTextBox left, RadTextBox right, int index, int min, int max) {
                mOwner = owner;
                mLeft = left;
                mRight = right;
                Min = min;
                Max = max;
                Index = index;
            }

            public int Min { get; set; }
            public int Max { get; set; }
            public int Index { get; private set; }

            public byte Value {
                get {
                    if (!string.IsNullOrEmpty(mOwner.Text)) {
                        // An empty box reads as 0, otherwise the text is parsed as a byte.
                        return byte.Parse(mOwner.Text);
                    }
                    return 0;
                }
            }
         
            public bool FocusLeft() {
                return Focus(mLeft);
            }

            public bool FocusRight() {
                return Focus(mRight);
            }

            /// <summary>
            /// Returns true only when it rewrote the text. With Min 1 and Max 254, "255" becomes
            /// "254" and "0" becomes "1". Non-numeric text is cleared, and empty text is left
            /// untouched.
            /// </summary>
            public bool Clamp () {
                int value;
                var editor = mOwner;
                string text = editor.Text;
                if (string.IsNullOrEmpty(text)) {
                    return false;
                }
                bool ok = Int32.TryParse(text, out value);
                if (!ok) {
                    editor.Text = "";
                    return true;
                }
                if (value > Max || value < Min) {
                    editor.Text = Math.Max(Min, Math.Min(value, Max)).ToString();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// A null neighbour marks the end of the chain and returns false. Callers use that
            /// result to decide whether the key was consumed.
            /// </summary>
            private static bool Focus(RadTextBox txtBox) {
                if (null == txtBox) {
                    return false;
                }
                txtBox.Focus();
                txtBox.SelectAll();
                return true;
            }
        }
    }
}
