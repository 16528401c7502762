/*
 * Wraps the Telerik radio button. It reports the base Telerik theme class so themes style it like
 * a RadRadioButton, exposes IsChecked as Checked, and re-raises ToggleStateChanged as a plain
 * CheckedChanged event with the radio button as sender. Double buffering removes flicker when the
 * check image changes.
 */
using System;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public class RadioButton : RadRadioButton, ICognexControl, ICheckedControl, IBaseControl
    {
        /// <summary>
        /// Computed once per type; ThemeClassName returns it so theme lookup treats this subclass
        /// as RadRadioButton, and assignments to it are ignored.
        /// </summary>
        private static readonly string CachedThemeClassName;

        static RadioButton()
        {
            CachedThemeClassName = typeof(RadRadioButton).FullName;
        }

        public RadioButton()
        {
            ToggleStateChanged += RadioButton_ToggleStateChanged;

            //this stops the flicker when the checked image changes
            DoubleBuffered = true;
        }

        #region IDispose implementation

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            // On managed disposal it drops every CheckedChanged subscriber and detaches the toggle
            // handler, so later toggles reach no one.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // ReSharper disable DelegateSubtraction
                    mCheckedChanged = null;
                    ToggleStateChanged -= RadioButton_ToggleStateChanged;
                    // ReSharper restore DelegateSubtraction
                }
            }
            base.Dispose(disposing);
        }

        ~RadioButton()
        {
            Dispose(false);
        }
        #endregion

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return CachedThemeClassName; }
            set { }
        }

        /// <summary>
        /// Get/Sets value indicating if radio button has been selected
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        [RefreshProperties(RefreshProperties.All)]
        public bool Checked
        {
            get { return IsChecked; }
            set
            {
                IsChecked = value;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // If Enabled changes before the element tree exists, the initializing flag is cleared
            // briefly to force LoadElementTree and then restored, so the base handler runs against
            // a built tree.
            if (!IsLoaded)
            {
                bool isInit = IsInitializing;
                SetIsInitializing(false);
                LoadElementTree();
                SetIsInitializing(isInit);
            }
            
            base.OnEnabledChanged(e);

        }

        #region events and event handling

        /// <summary>
        /// Custom accessors keep subscribers in a private field, which lets Dispose clear them all
        /// at once.
        /// </summary>
        public event EventHandler CheckedChanged
        {
            add { mCheckedChanged += value; }
            remove { mCheckedChanged -= value; }
        }

        // ReSharper disable InconsistentNaming
        private event EventHandler mCheckedChanged;
        // ReSharper restore InconsistentNaming

        private void RadioButton_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // The local copy keeps a concurrent unsubscribe from leaving a null delegate between
            // the check and the call.
            var eh = mCheckedChanged;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Explicit IBaseControl members forward to the control's own Enabled and Click.
        /// </summary>
        bool IBaseControl.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        event EventHandler IBaseControl.Click
        {
            add { Click += value; }
            remove { Click -= value; }
        }

        #endregion
    }
}
