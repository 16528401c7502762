/*
 * Abstract button that toggles a linked numeric control between default and alternate units. Each
 * click flips InAlternateUnitsMode. In alternate mode the button installs itself as the control's
 * ValueConverter, so values pass through the derived class's two conversion methods; in default
 * mode it can instead set a NumericUpDown's ValueScale when IncrementInAlternateUnits is on. Any
 * change of mode or control detaches the control through OnNumericControlChanging and reattaches
 * it through OnNumericControlChanged, and the button copies that control's Visible and Enabled
 * state.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cognex.VisionProUI.Controls.Implementation
{
	public abstract class UnitToggleButton : Button, IDoubleConverter
	{
		public UnitToggleButton()
		{
		}

		#region Properties

        [DefaultValue(false)]
		public bool InAlternateUnitsMode
		{
			get {return _mInAlternateUnitsMode;}
			set
			{
				// Work happens only on an actual change; with a numeric control attached, it is
				// detached and reattached so the new mode takes effect.
				if (value != _mInAlternateUnitsMode)
				{
					_mInAlternateUnitsMode = value;
					if (_mNumericControl != null)
					{
						RefreshNumericControl();
					}
                    // Derived classes are told about the mode even when no numeric control is
                    // attached, so the button's own look follows the mode.
                    OnRefreshGui(_mInAlternateUnitsMode);
				}
			}
		}

        /// <summary>
        /// If true, the increment button is only scalded in the alternate units,
        /// not in the default units.
        /// </summary>
        [DefaultValue(false)]
        public bool IncrementInAlternateUnits
        {
            get { return _mIncrementInAlternateUnits; }
            set
            {
                if(value != _mIncrementInAlternateUnits)
                {
                    _mIncrementInAlternateUnits = value;
                    // Reattaching applies or removes the ValueScale setting; the helper methods
                    // accept a null control.
                    RefreshNumericControl();
                }
            }
        }

        [DefaultValue(null)]
        public INumericControl NumericControl
        {
            get { return _mNumericControl;}
            set
            {
                // The order matters: Changing must see the old control, and the field is assigned
                // before Changed runs, because OnNumericControlChanged reads _mNumericControl.
                OnNumericControlChanging(_mNumericControl);
                OnNumericControlChanged(_mNumericControl = value);
            }
        }
        
		#endregion //Properties

		#region IDoubleConverter Members

        double IDoubleConverter.ConvertTo(double srcValueInDefaultUnits)
        {
            // ConvertTo maps default units to alternate units, and ConvertFrom maps back.
            return ConvertFromDefaultUnits(srcValueInDefaultUnits);
        }//ConvertTo()

        double IDoubleConverter.ConvertFrom(double srcValueInAlternateUnits)
        {
            return ConvertFromAlternateUnits(srcValueInAlternateUnits);
        }//ConvertFrom()

		#endregion // IDoubleConverter Members

		#region Protected methods

        protected abstract double ConvertFromAlternateUnits(double srcValueInAlternateUnits);
        protected abstract double ConvertFromDefaultUnits(double srcValueInDefaultUnits);

        /// <summary>
        /// Walks up the Parent chain and returns the tool tips of the first EditControlBase it
        /// finds, or null if it reaches the top without one.
        /// </summary>
        protected static ToolTip FindToolTipProvider(Control parent)
        {
            if(parent == null)
            {
                return null;
            }
            if(parent is EditControlBase)
            {
                return ((EditControlBase)parent).mToolTips;
            }
            return FindToolTipProvider(parent.Parent);
        }//FindToolTipProvider()

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			// The mode flips after the base class has handled the click.
			InAlternateUnitsMode = ! _mInAlternateUnitsMode;
		}//onClick()

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Once the window handle exists, the look is refreshed so it matches a mode that may
            // have been set earlier.
            OnRefreshGui(_mInAlternateUnitsMode);
        }//OnHandleCreated()

        protected virtual void OnNumericControlChanged(INumericControl newNumeric)
        {
            if (newNumeric != null)
            {
                NumericUpDown ud = newNumeric as NumericUpDown;
                newNumeric.ValueConverterChanged += new EventHandler(mNumericControl_ValueConverterChanged);
                if (_mInAlternateUnitsMode)
                {
                    // Uses the field, which the callers have already set to newNumeric.
                    _mNumericControl.ValueConverter = this;
                }
                else if (ud != null  &&  _mIncrementInAlternateUnits)
                {
                    // The scale is the converted value of one default unit; for example, if
                    // ConvertFromDefaultUnits(1.0) returns 1000, ValueScale becomes 1000.
                    ud.ValueScale = ConvertFromDefaultUnits(1.0);
                }
                Control ctrl = newNumeric as Control;
                if (ctrl != null)
                {
                    ctrl.VisibleChanged += new EventHandler(mNumericControl_VisibleChanged);
                    ctrl.EnabledChanged += new EventHandler(mNumericControl_EnabledChanged);
                    // The button takes the control's current visibility and enabled state at once;
                    // the handlers added above keep it in step afterwards.
                    this.Visible = ctrl.Visible;
                    this.Enabled = ctrl.Enabled;
                }
            }
        }//mNumericControl_Changed()

        protected virtual void OnNumericControlChanging(INumericControl oldNumeric)
        {
            if (oldNumeric != null)
            {
                NumericUpDown ud = oldNumeric as NumericUpDown;
                oldNumeric.ValueConverterChanged -= new EventHandler(mNumericControl_ValueConverterChanged);
                // The converter is cleared only if it is this button, so a converter installed by
                // someone else is left in place.
                if (GetInAlternateUnitsMode(oldNumeric))
                {
                    oldNumeric.ValueConverter = null;
                }
                else if (ud != null  &&  ud.ValueScale != 1.0)
                {
                    ud.ValueScale = 1.0;
                }
                Control ctrl = oldNumeric as Control;
                if (ctrl != null)
                {
                    ctrl.VisibleChanged -= new EventHandler(mNumericControl_VisibleChanged);
                    ctrl.EnabledChanged -= new EventHandler(mNumericControl_EnabledChanged);
                }
            }
        }//mNumericControl_Changing()

        protected virtual void OnRefreshGui(bool showAlternateUnitsStyle)
        {
        }//OnRefreshGui()

        protected void RefreshNumericControl()
        {
            OnNumericControlChanging(_mNumericControl);
            OnNumericControlChanged(_mNumericControl);
        }//refreshNumericControl()

		#endregion // Protected methods

        #region Private methods

        /// <summary>
        /// Throws for a null control; the overload below returns the given fallback instead.
        /// </summary>
        bool GetInAlternateUnitsMode( INumericControl numeric)
        {
            if(numeric == null)
            {
                throw new ArgumentNullException("numeric");
            }
            if(numeric.ValueConverter == this)
            {
                return true;
            }
            return false;
        }//GetInAlternateUnitsMode()
        bool GetInAlternateUnitsMode( INumericControl numeric, bool valueIfNullNumeric)
        {
            if (numeric == null)
            {
                return valueIfNullNumeric;
            }
            if (numeric.ValueConverter == this)
            {
                return true;
            }
            return false;
        }//GetInAlternateUnitsMode()

        bool GetInDefaultUnitsMode( INumericControl numeric)
        {
            if(numeric == null)
            {
                throw new ArgumentNullException("numeric");
            }
            if(numeric.ValueConverter == null)
            {
                return true;
            }
            return false;
        }//GetInDefaultUnitsMode()
        bool GetInDefaultUnitsMode( INumericControl numeric, bool valueIfNullNumeric)
        {
            if (numeric == null)
            {
                return valueIfNullNumeric;
            }
            if (numeric.ValueConverter == null)
            {
                return true;
            }
            return false;
        }//GetInDefaultUnitsMode()

        void mNumericControl_EnabledChanged(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            // Copies the numeric control's enabled state onto this button.
            this.Enabled = ctrl.Enabled;
        }

        void mNumericControl_ValueConverterChanged(object sender, EventArgs e)
        {
        }//mNumericControl_ValueConverterChanged()

        void mNumericControl_VisibleChanged(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            // Copies the numeric control's visibility onto this button.
            this.Visible = ctrl.Visible;
        }
        #endregion //Private methods

        bool _mInAlternateUnitsMode;
        bool _mIncrementInAlternateUnits;
        INumericControl _mNumericControl;

	}
}
