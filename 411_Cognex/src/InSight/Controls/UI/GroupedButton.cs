using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public class GroupedButton : RadToggleButton, ICognexControl
    {
        /// <summary>
        /// Overrides the ThemeClassName to ensure we aren't using custom themes.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get
            {
                // The getter always returns the base toggle-button theme name and the setter
                // ignores its value, so themes always match the stock RadToggleButton.
                return typeof(RadToggleButton).FullName;
            }
            // ReSharper disable once ValueParameterNotUsed
            set
            {
                // We do this to keep it fixed to our radcontrol. 
            }
        }

        public GroupedButton()
        {
            // This must match the DefaultValue attribute on ImageAlignment below, so the designer
            // does not serialize the default.
            ImageAlignment = ContentAlignment.MiddleCenter;
            ToggleStateChanged += GroupedButton_ToggleStateChanged;
            ToggleStateChanging += GroupedButton_ToggleStateChanging;
        }

        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Clearing the event drops its subscribers so they are no longer referenced by
                    // a disposed button.
                    CheckedChanged = null;
                    ToggleStateChanged -= GroupedButton_ToggleStateChanged;
                }
            }
            base.Dispose(disposing);
        }

        ~GroupedButton()
        {
            Dispose(false);
        }

        [Description("Gets or sets the alignment of image content on the drawing surface.")]
        [Category("Appearance")]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        [Localizable(true)]
        public new ContentAlignment ImageAlignment
        {
            get { return base.ImageAlignment; }
            set { base.ImageAlignment = value; }
        }

        /// <summary>
        /// Forwards the Checked State
        /// </summary>
        public bool Checked
        {
            get
            {
                return ToggleState == ToggleState.On;
            }
            set
            {
                // The guard handler is detached while the property is set, so code can turn the
                // button off. The user cannot turn it off by clicking it.
                ToggleStateChanging -= GroupedButton_ToggleStateChanging;
                ToggleState = value ? ToggleState.On : ToggleState.Off;
                ToggleStateChanging += GroupedButton_ToggleStateChanging;
            }
        }

        /// <summary>
        /// Occurs when the value of the Checked property changes.
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// Cancels the state change if trying to turn this off while it is on.
        /// </summary>
        private void GroupedButton_ToggleStateChanging(object sender, StateChangingEventArgs args)
        {
            // This makes the button behave like a radio option: clicking an option that is already
            // on cannot clear it. It is only turned off when a sibling turns on or Checked is set.
            if (Checked && args.NewValue == ToggleState.Off)
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Calls the CheckedChanged event to replicate the CheckBox.CheckedChanged event.
        /// </summary>
        private void GroupedButton_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Only GroupedButtons with the same direct parent count as one group. Turning this
            // button on switches every sibling off through Checked, which skips their cancel
            // guard. Turning a button off never affects its siblings.
            if (Checked && Parent != null)
            {
                var otherButtons = Parent.Controls.OfType<GroupedButton>().Where(b => b != this);
                foreach (var grouped in otherButtons)
                {
                    grouped.Checked = false;

                }
            }

            // The event fires for every toggle-state change, both on and off, including changes
            // caused by a sibling being checked.
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
        }
    }
}
