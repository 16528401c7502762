using System;
using System.Xml.Serialization;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using ITelvarenNamedItem = Cognex.Telvaren.ComponentModel.ITelvarenNamedItem;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Stores the state of an item with a checkbox.
    /// </summary>
    /// <remarks>An appropriate adapter control can be used to bind this
    /// object to a user interface.</remarks>
    /// <threadsafety static="true" instance="false"/>
    public class TelvarenCheckListItem : ITelvarenViewService, ITelvarenServiceProvider
    {
        /// <summary>
        /// Value of the Caption property.
        /// </summary>
        private string _caption = string.Empty;

        /// <summary>
        /// Value of the Icon property.
        /// </summary>
        private ITelvarenImage _icon;

        /// <summary>
        /// Value of the Checked property.
        /// </summary>
        private TelvarenCondition _checked;

        /// <summary>
        /// Value of the AllowCaptionEdit property.
        /// </summary>
        private bool _allowCaptionEdit;
        /// <summary>
        /// The view of the checklist item. Only created if CreateView is
        /// called.
        /// </summary>
        private TelvarenCheckListItemView _view;

        /// <summary>
        /// Creates an empty check list item.
        /// </summary>
        public TelvarenCheckListItem()
        {
        }

        /// <summary>
        /// Creates a check list item with the given text.
        /// </summary>
        /// <param name="caption">The item text.</param>
        public TelvarenCheckListItem(string caption)
        {
            // Goes through the setter so a null caption becomes empty and CaptionChanged is
            // raised.
            Caption = caption;
        }

        /// <summary>
        /// Creates a check list item with the given text, icon, and state.
        /// </summary>
        /// <param name="caption">The item text.</param>
        /// <param name="icon">The item icon.</param>
        /// <param name="isChecked">The item state.</param>
        public TelvarenCheckListItem(string caption, ITelvarenImage icon, TelvarenCondition isChecked)
        {
            // Fields are set directly: null is stored as is, no change events are raised, and
            // AllowCaptionEdit keeps its default false.
            _caption = caption;
            _icon = icon;
            _checked = isChecked;
        }

        /// <summary>
        /// Creates a CheckListItem by copying from another.  This is used
        /// to do a deep copy.
        /// </summary>
        /// <param name="other"></param>
        public TelvarenCheckListItem(TelvarenCheckListItem other)
        {
            CopyFrom(other);
        }

        /// <summary>
        /// Copies CheckListItem other into <b>this</b>.
        /// <b>Note</b> that it DOES copy the currently selected state.
        /// </summary>
        /// <param name="other"></param>
        public void CopyFrom(TelvarenCheckListItem other)
        {
            // Uses the setters, so a view already attached to this item is refreshed and change
            // events fire.
            Caption = other.Caption;
            Icon = other.Icon;
            Checked = other.Checked;
            AllowCaptionEdit = other.AllowCaptionEdit;
        }

        /// <summary>
        /// Clears the control object, as if it were newly constructed.
        /// </summary>
        public void Clear()
        {
            Caption = string.Empty;
            Icon = null;

            // Initial state is always indeterminate.
            Checked = TelvarenCondition.Indeterminate;
            AllowCaptionEdit = false;
        }

        public override string ToString()
        {
            return "<" + Caption + ":" + Checked.ToString() + ">";
        }

        /// <summary>
        /// Gets or sets the caption for the list item.
        /// </summary>
        public string Caption
        {
            get
            {
                // With a view the user may have edited the text, so the field is refreshed from it.
                if (_view != null)
                {
                    _caption = _view.Text;
                }
                // _caption can be null only through the three-argument constructor; readers always
                // see an empty string instead.
                if (_caption != null)
                {
                    return _caption;
                }

                return string.Empty;
            }

            set
            {
                _caption = ((value == null) ? string.Empty : value);
                // With a view, change notification comes from the view's TextChanged relay;
                // without one it is raised directly.
                if (_view != null)
                {
                    _view.Text = _caption;
                }
                else
                {
                    this.CaptionProperty_ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the icon for the list item.
        /// </summary>
        public ITelvarenImage Icon
        {
            get
            {
                return _icon;
            }

            set
            {
                _icon = value;
                if (_view != null)
                {
                    _view.Icon = _icon;
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of the check that will be drawn in the list item.
        /// </summary>
        public TelvarenCondition Checked
        {
            get
            {
                // With a view the UI holds the current state, so the cached field is refreshed
                // from it on every read.
                if (_view != null)
                {
                    _checked = _view.Checked;
                }
                return _checked;
            }

            set
            {
                _checked = value;
                if (_view != null)
                {
                    _view.Checked = _checked;
                }
                else
                {
                    // Without a view, listeners are notified directly, matching the view's
                    // CheckedChanged relay.
                    this.CheckedProperty_ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this items caption can be edited from the UI.
        /// </summary>
        public bool AllowCaptionEdit
        {
            get
            {
                return _allowCaptionEdit;
            }
            set
            {
                // Save the new value locally.
                _allowCaptionEdit = value;

                // If we own a control, make sure it gets this set right away.
                if (_view != null)
                {
                    _view.AllowCaptionEdit = this._allowCaptionEdit;
                }
            }
        }
        /// <summary>
        /// Raised when the checkedchanged event occurs in the view.
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// Relays the checked changed events from the view to any bindings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckedProperty_ValueChanged(object sender, System.EventArgs e)
        {
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised when the captionchanged event occurs in the view.
        /// </summary>
        public event EventHandler CaptionChanged;

        /// <summary>
        /// Relays the caption changed events from the view to any bindings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CaptionProperty_ValueChanged(object sender, System.EventArgs e)
        {
            if (CaptionChanged != null) CaptionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the available views. We only have one view.
        /// </summary>
        [Cognex.Telvaren.Serialization.TelvarenNonSerialized]
        [XmlIgnore]
        public ITelvarenNamedItem[] AvailableViews
        {
            get
            {
                // A new array on each call; the view name matches the single view CreateView
                // builds, whatever browseName is passed.
                return new ITelvarenNamedItem[] {
                                              new TelvarenNamedItem("CheckListItemView", null, null)           // used to display the member on a view
                                          };
            }
        }

        /// <summary>
        /// Notifies listeners that the AvailableViews property has changed,
        /// so that the UI can be updated.
        /// </summary>
        public event EventHandler AvailableViewsChanged;
        protected void OnAvailableViewsChanged()
        {
            if (AvailableViewsChanged != null) AvailableViewsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates a view for this member. The view is created on the first
        /// call and reused, with its state refreshed, on later calls.
        /// </summary>
        /// <returns>The view of this item.</returns>
        public ITelvarenView CreateView(string browseName)
        {
            // Create the view
            if (_view == null)
            {
                // One view per item; later calls reuse it, and the handlers are attached only here
                // so events are not relayed twice.
                _view = new TelvarenCheckListItemView(null);

                // Set initial state of the view from the CheckListItem properties
                _view.Text = _caption;
                _view.Icon = _icon;
                _view.Checked = _checked;
                _view.AllowCaptionEdit = this.AllowCaptionEdit;

                _view.CheckedChanged += new System.EventHandler(this.CheckedProperty_ValueChanged);
                _view.TextChanged += new System.EventHandler(this.CaptionProperty_ValueChanged);
            }
            else
            {
                // Reassign the view's information
                _view.Text = Caption;
                _view.Icon = _icon;
                // Reads the current state back from the view first, so a user's change is kept.
                _view.Checked = Checked;
                _view.AllowCaptionEdit = this.AllowCaptionEdit;
            }

            ((ITelvarenView)_view).Content = this;
            return _view;
        }
        #region Editing text

        /// <summary>
        /// Starts editing the caption in the view, if a view exists.
        /// </summary>
        public void EditCaption()
        {
            if (_view != null)
            {
                _view.EditText();
            }
        }
        #endregion

        #region ITelvarenServiceProvider Members

        /// <summary>
        /// Retrieves the specified service, by default returning a reference to this object
        /// </summary>
        /// <param name="serviceType">Type of service to retrieve</param>
        /// <returns>The requested service, or null</returns>
        public virtual object GetService(System.Type serviceType)
        {
            // Answers only for types this object already implements, returning itself; otherwise
            // null.
            if (!serviceType.IsAssignableFrom(this.GetType()))
                return null;

            return this;
        }

        /// <summary>
        /// Notifies listeners that the available services have changed.
        /// </summary>
        public event System.EventHandler ServicesChanged;
        protected void OnServicesChanged()
        {
            if (ServicesChanged != null) ServicesChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
