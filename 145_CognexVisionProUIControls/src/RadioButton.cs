/*
 * Binds a Windows Forms radio button to an enum-typed property reached through a WidgetBase
 * subject and path, where the Value string names one enum member. When the property holds that
 * member the button is shown checked, and when the user checks the button that member is written
 * back, followed by a reflective Run call on the subject if Electric is set. Programmatic check
 * updates detach the CheckedChanged handler, so they do not write back. Writes from a thread other
 * than the sync object's owner try to take the lock first. A failed attempt is replayed on the UI
 * thread when the sync object raises Unlocked.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;
using Hashtable = System.Collections.Hashtable;

#endregion

namespace Cognex.VisionProUI.Controls
{
    [ToolboxItem(true), DesignTimeVisible(true)]
    [System.Drawing.ToolboxBitmap(
         typeof(RadioButton), "Bitmaps.RadioButton.bmp")]
    public class RadioButton : System.Windows.Forms.RadioButton,
       IWidgetBaseClass
    {
        public RadioButton()
            : base()
        {
            _widget = new WidgetBase(this);
            _widget.Changed += new EventCatch.CatchEventHandler(widget_Changed);

            CheckedChanged += new EventHandler(RadioButton_CheckedChanged);

            // One delegate is created up front and reused for each cross-thread update.
            _mUpdateCheckDelegate = new UpdateValue(ChangeCheckState);
        }

        private void widget_Changed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // The caller waits in 300 ms slices until the UI thread finishes, and EndInvoke
                // then passes on any exception thrown there.
                IAsyncResult ar = BeginInvoke(_mUpdateCheckDelegate);
                while (!ar.IsCompleted)
                {
                    if (!ar.AsyncWaitHandle.WaitOne(300, false))
                        continue;
                }
                EndInvoke(ar);
            }
            else
                ChangeCheckState();
        }
        private void ChangeCheckState()
        {
            // Compares the parsed enum member with the property value and only ever sets Checked
            // to true; this method never clears the check.
            if (ConvertValue.Equals(_widget.ParentProperty.GetValue(
                 _widget.ParentSource, null)))
            {
                CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
                Checked = true;
                CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
            }
        }

        private delegate void UpdateValue();

        /// <summary>
        /// Set when the sync object is dropped or a replay fails, which tells mSync_Unlocked to
        /// unsubscribe and release its reference.
        /// </summary>
        private bool _exited;

        private SyncObject _mSync;
        private UpdateValue _mUpdateCheckDelegate;
        private string _mValue;

        private WidgetBase _widget;
        /// <summary>
        /// Turns false when a user check could not take the lock and the write was skipped;
        /// mSync_Unlocked replays the write only in that case.
        /// </summary>
        private bool _gotLock = true;

        [Category("Cognex")]
        public bool Electric
        {
            get { return _widget.Electric; }
            set
            {
                // Turning Electric off erases the drawn marking first; turning it on invalidates
                // the button so OnPaint draws it.
                if (_widget.Electric && !value)
                    _widget.EraseElectric(typeof(RadioButton), this);
                _widget.Electric = value;
                if (value)
                    Invalidate();
            }
        }
        [Category("Cognex")]
        public string Path
        {
            get { return _widget.Path; }
            set
            {
                _widget.Path = value;
                SetCheckState();
            }
        }
        [Category("Cognex")]
        public bool ShowToolTips
        {
            get { return _widget.ShowToolTips; }
            set { _widget.ShowToolTips = value; }
        }

        [Browsable(false)]
        public object Subject
        {
            get { return _widget.Subject; }
            set
            {
                _widget.Subject = value;

                // At run time the button is enabled only while a subject is present; the designer
                // is left alone.
                if (!DesignMode)
                    Enabled = (value != null);
                SetCheckState();
            }
        }
        [Category("Cognex")]
        public string ToolTipText
        {
            get { return _widget.ToolTipText; }
            set { _widget.ToolTipText = value; }
        }

        [Category("Cognex")]
        public string Value
        {
            get { return _mValue; }
            set { _mValue = (string)_widget.LastString(value); }
        }

        private object ConvertValue
        {
            get
            {
                // Parses the Value string into the bound property's enum type, so a name that is
                // not a member throws here.
                return Enum.Parse(_widget.ParentProperty.PropertyType, Value);
            }
        }

        public void ToolSyncObject(SyncObject objSync, bool autoUpdate)
        {
            // A null sync object ends tracking; with autoUpdate the old object is unhooked and
            // unlocked only if TryLock succeeds.
            if (objSync == null)
            {
                _exited = true;
                if (!autoUpdate)
                    return;

                if (_mSync != null && _mSync.TryLock())
                {
                    _mSync.Unlocked -= new SyncObject.UnlockedEventHandler(
                        mSync_Unlocked);
                    _mSync.Unlock();
                }
            }
            else
            {
                _exited = false;
                // The previous object is unhooked before the swap, so handlers do not pile up
                // across calls, and Unlocked is hooked only when autoUpdate is set.
                if (_mSync != null)
                    _mSync.Unlocked -= new SyncObject.UnlockedEventHandler(
                        mSync_Unlocked);
                _mSync = objSync;
                if (autoUpdate)
                {
                    _mSync.Unlocked += new SyncObject.UnlockedEventHandler(
                        mSync_Unlocked);
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
            _widget.DrawElectric(typeof(RadioButton), this);
        }

        private void mSync_Unlocked(object sender, EventArgs e)
        {
            // The handler does nothing on the UI thread. Off it, the skipped write is replayed
            // synchronously, and any failure marks the binding as exited.
            if (InvokeRequired)
            {
                try
                {
                    if (!_gotLock)
                    {
                        IAsyncResult ar = BeginInvoke(
                            new MethodInvoker(ReflectGui));
                        while (!ar.IsCompleted)
                        {
                            if (!ar.AsyncWaitHandle.WaitOne(300, false))
                                continue;
                        }
                        EndInvoke(ar);
                    }
                }
                catch
                {
                    _exited = true;
                }
                if (_exited)
                {
                    if (_mSync != null)
                        _mSync.Unlocked -= new SyncObject.UnlockedEventHandler(
                            mSync_Unlocked);
                    _mSync = null;
                }
            }
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking is ignored, so only the button that becomes checked writes its member.
            if (Checked)
            {
                _gotLock = false;
                bool locked = false;
                try
                {
                    // The lock is needed only when a sync object exists and belongs to another
                    // thread; if TryLock fails, the write is skipped with _gotLock left false.
                    if (_mSync != null && _mSync.ThreadID !=
                        System.Threading.Thread.CurrentThread.ManagedThreadId)
                    {
                        locked = _mSync.TryLock();
                        _gotLock = locked;
                        if (!_gotLock)
                            return;
                    }
                    _gotLock = true;
                    UpdateTool();
                }
                catch (Exception ex)
                {
                    // Errors are reported only while a subject is bound.
                    if (Subject != null)
                        MessageBox.Show("Unexpected error (" + ex.Message +
                             ") has occurred.");
                }
                finally
                {
                    // Only a lock taken by this call is released.
                    if (locked)
                        _mSync.Unlock();
                }
            }
        }

        private void ReflectGui()
        {
            _gotLock = true;
            UpdateTool();
        }

        private void SetCheckState()
        {
            // Returns quietly until both subject and path are set, so assigning Path and Subject
            // in either order ends with one full sync.
            if (Subject == null || Path == null || Path == String.Empty)
                return;

            try
            {
                if (Value == null || Value == String.Empty)
                {
                    MessageBox.Show("Value is not set.");
                    return;
                }
                if (!Enum.IsDefined(_widget.ParentProperty.PropertyType, Value))
                {
                    MessageBox.Show("Value (" + Value +
                         ") is not a legal enumeration type.");
                    return;
                }

                // Matches the property value's string form against Value; for example, Value
                // "Fast" checks the button only when the property's ToString gives "Fast".
                bool isChecked = _widget.ParentProperty.GetValue(
                     _widget.ParentSource, null).ToString() == Value;
                // The handler is detached only when checking, since unchecking is already ignored
                // by RadioButton_CheckedChanged.
                if (isChecked)
                    CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
                Checked = isChecked;
                if (isChecked)
                    CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error (" + ex.Message +
                     ") has occurred.");
            }
        }
        private void UpdateTool()
        {
            // GuiChanged is set before the enum member is written to the bound property.
            _widget.GuiChanged = true;
            _widget.ParentProperty.SetValue(_widget.ParentSource, ConvertValue, null);

            if (Electric)
            {
                // Calls a public method named Run on the subject by reflection; a subject with no
                // such method makes InvokeMember throw.
                Subject.GetType().InvokeMember("Run", System.Reflection.BindingFlags.InvokeMethod, null, Subject, null);
            }
        }
    }
}
