using Cognex.VisionProUI.Controls.Implementation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;
using System.Drawing;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Provides support for "electric" widgets.  These are standard widgets that
	/// are enhanced to provide visual feedback with the ErrorProvider.  Visually, this
	/// means an electric icon and accompanying text.
	/// </summary>
	[ProvideProperty("Electric", typeof(System.Windows.Forms.Control))]
    [ProvideProperty("ElectricIconAlignment", typeof(System.Windows.Forms.Control))]
    [ProvideProperty("ElectricIconPadding", typeof(System.Windows.Forms.Control))]
	[ProvideProperty("ElectricIconHidden", typeof(System.Windows.Forms.Control))]
	[global::System.Drawing.ToolboxBitmap(typeof(ElectricProvider), "Icons.Electric.ico")]
    public class ElectricProvider : ChangedEventBase,
		IExtenderProvider
	{
		public event AddElectricCancelEventHandler AddingElectric;
		protected void OnAddingElectric(Control control, ref bool canceled)
		{
			// With no subscribers the add always goes ahead.
			if(AddingElectric == null)
			{
				canceled = false;
				return;
			}

			// All handlers share one args object, so a later handler sees and can override an
			// earlier handler's Cancel value; the final value decides.
			AddElectricCancelEventArgs cancel = new AddElectricCancelEventArgs(control);
			AddingElectric(this,cancel);
			canceled = cancel.Cancel;
		}

		public event AddElectricEventHandler AddedElectric;
		protected void OnAddedElectric(Control control)
		{
			if(AddedElectric == null)
			{
				return;
			}

			AddedElectric(this,new AddElectricEventArgs(control));
		}

		public event RemoveElectricCancelEventHandler RemovingElectric;
		protected void OnRemovingElectric(Control control, ref bool canceled)
		{
			// With no subscribers the removal always goes ahead.
			if(RemovingElectric == null)
			{
				canceled = false;
				return;
			}

			RemoveElectricCancelEventArgs cancel = new RemoveElectricCancelEventArgs(control);
			RemovingElectric(this,cancel);
			canceled = cancel.Cancel;
		}

		public event RemoveElectricEventHandler RemovedElectric;
		protected void OnRemovedElectric(Control control)
		{
			if(RemovedElectric == null)
			{
				return;
			}

			RemovedElectric(this,new RemoveElectricEventArgs(control));
		}
		
		private System.Windows.Forms.ErrorProvider errorProvider1;

		private const long Sf0 = 1L;
		public const long SfActive = 1L;
		/// <summary>
		/// SfActive takes flag value 1; SfNextSf is the next value, 2.
		/// </summary>
		protected const long SfNextSf = 2L;

		private ArrayList _mElectricControls = new ArrayList();
		private ArrayList _mIconHidden = new ArrayList();
		private bool _mActive;
		private string _mTipText = Cognex.VisionProUI.Controls.Properties.Resources.RkmTipTextCogElectricProvider;

		// track Text Boxes and Numeric Up Down Controls that the provider is registered with
		private Dictionary<System.Windows.Forms.TextBox, System.Windows.Forms.NumericUpDown> _textBoxToNumericUpDown = new Dictionary<System.Windows.Forms.TextBox, System.Windows.Forms.NumericUpDown>();

		private string ElectricMessage
		{
			get 
			{
				if(!_mActive)
				{
					// An empty message hides every icon while the provider is inactive.
					return "";
				}
				return _mTipText;
			}
		}

		/// <summary>
		/// Enables or disables the electric icon display for all controls
		/// that can be electric.
		/// </summary>
		[Description("Enables or disables the electric icon display for all controls that can be electric.")]
		[DefaultValue(false)]
		public bool Active
		{
			get {return _mActive;}
			set
			{
				// Only a real change refreshes icons and raises OnChanged, so assigning the same
				// value is a no-op.
				if(value != _mActive)
				{
					_mActive = value;
					string msg = ElectricMessage;
					for(int i=0;i<_mElectricControls.Count;++i)
					{
						this.ShowHideElectricIcon((_mElectricControls[i] as Control),msg);
					}
					// Raised after every registered control has been refreshed.
					base.OnChanged(SfActive);
				}
			}
		}

		/// <summary>
		/// Enables or disables the electric icon display the specified control
		/// </summary>
		[Description("Enables or disables the electric icon display the specified control.")]
		public void UpdateElectricIcon(Control ctrl)
		{
			// Controls that are not electric are ignored.
			if(_mElectricControls.Contains(ctrl))
			{
				ShowHideElectricIcon(ctrl,ElectricMessage);
			}
		}
		
		/// <summary>
		/// Creates an instance of an ElectricProvider component.
		/// </summary>
		public ElectricProvider()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}
		
		bool IExtenderProvider.CanExtend(Object extendee)
		{
			// Every control can be extended except EditControlBase and its subclasses.
			return ((extendee is System.Windows.Forms.Control)&&
				!(extendee is EditControlBase));
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ElectricProvider));
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
		}

		private const int IconNarrowing = 2;

		/// <summary>
		/// Specifies whether the control should have an electric icon.
		/// </summary>
		[Description("Specifies whether the control should have an electric icon.")]
		[DefaultValue(false)]
		public bool GetElectric(Control control)
		{
			return _mElectricControls.Contains(control);
		}
		
		/// <summary>
		/// Specifies whether the control should have an electric icon.
		/// </summary>
		[DefaultValue(false)]
		public void SetElectric(Control control, bool value)
		{
			if(value)
			{
				if(!_mElectricControls.Contains(control))
				{
					bool cancel = false;
					this.OnAddingElectric(control,ref cancel);
					if(!cancel)
					{
						// _mElectricControls and _mIconHidden are parallel lists: entry i of one
						// belongs to entry i of the other, so every add and remove must touch both
						// at the same index.
						_mElectricControls.Add(control);
						_mIconHidden.Add(false);
						// These are the defaults the getters report: alignment MiddleLeft, and
						// padding -IconNarrowing, which reads back as 0.
						errorProvider1.SetIconAlignment(control,ErrorIconAlignment.MiddleLeft);
						errorProvider1.SetIconPadding(control,-IconNarrowing);
						ShowHideElectricIcon(control,ElectricMessage);
						RegisterEventHandlers(control);
						this.OnAddedElectric(control);
					}
				}
			}
			else
			{
				int i = _mElectricControls.IndexOf(control);
				if(i != -1)
				{
					bool cancel = false;
					this.OnRemovingElectric(control,ref cancel);
					if(!cancel)
					{
						// Both lists lose index i together, keeping them aligned.
						_mElectricControls.RemoveAt(i);
						_mIconHidden.RemoveAt(i);
						// An empty error text makes the ErrorProvider drop the icon for this
						// control.
						errorProvider1.SetError(control,"");
						UnregisterEventHandlers(control);
						this.OnRemovedElectric(control);
					}
				}
			}
		}
		
		/// <summary>
		/// Specifies the alignment of the control's electric icon.
		/// </summary>
		[Description("Specifies the alignment of the control's electric icon.")]
        [DefaultValue(ErrorIconAlignment.MiddleLeft)]
		public ErrorIconAlignment GetElectricIconAlignment(Control control)
		{
			// Non-electric controls report the defaults without querying the ErrorProvider.
			if(!_mElectricControls.Contains(control))
			{
				return ErrorIconAlignment.MiddleLeft;
			}
			return errorProvider1.GetIconAlignment(control);
		}
		
		/// <summary>
		/// Specifies the alignment of the control's electric icon.
		/// </summary>
		[DefaultValue(ErrorIconAlignment.MiddleLeft)]
        public void SetElectricIconAlignment(Control control, ErrorIconAlignment value)
		{
			// A non-default alignment makes the control electric first; if adding is canceled, the
			// Contains check below skips the update.
			if(value != ErrorIconAlignment.MiddleLeft)
			{
				this.SetElectric(control,true);
			}
			if(_mElectricControls.Contains(control))
			{
				errorProvider1.SetIconAlignment(control, value);
			}
		}

		/// <summary>
		/// Specifies that a given control's electric icon is hidden even though the
		/// control is electric.  Appropriate for members of a radio button group
		/// other than the first one.
		/// </summary>
		[Description("Specifies that a given control's electric icon is hidden even though the control is electric. Appropriate for members of a radio button group other than the first one.")]
		[DefaultValue(false)]
		public bool GetElectricIconHidden(Control control)
		{
			int i = _mElectricControls.IndexOf(control);
			// Non-electric controls are never reported as hidden.
			if(i == -1)
			{
				return false;
			}

			return (bool)_mIconHidden[i];
		}

		/// <summary>
		/// Specifies that a given control's electric icon is hidden even though the
		/// control is electric.  Appropriate for members of a radio button group
		/// other than the first one.
		/// </summary>
		[Description("Specifies that a given control's electric icon is hidden even though the control is electric. Appropriate for members of a radio button group other than the first one.")]
		[DefaultValue(false)]
		public void SetElectricIconHidden(Control control, bool value)
		{
			// Hiding implies electric, so hiding a non-electric control adds it first.
			if(value)
			{
				this.SetElectric(control,true);
			}
			int i = _mElectricControls.IndexOf(control);
			if(i != -1)
			{
				_mIconHidden[i] = value;
				if(value)
				{
					// Clearing the text removes the icon while the control stays registered.
					errorProvider1.SetError(control,"");
				}
				else
				{
					ShowHideElectricIcon(control,ElectricMessage);
				}
			}
		}
		
		/// <summary>
		/// Specifies the amount of extra space to leave next to the control's
		/// electric icon.
		/// </summary>
		[Description("Specifies the amount of extra space to leave next to the control's electric icon.")]
		[DefaultValue(0)]
		public int GetElectricIconPadding(Control control)
		{
			if(!_mElectricControls.Contains(control))
			{
				return 0;
			}
			// Undoes the narrowing applied when padding was set.
			return errorProvider1.GetIconPadding(control)+IconNarrowing;
		}
		
		/// <summary>
		/// Specifies the amount of extra space to leave next to the control's
		/// electric icon.
		/// </summary>
		[DefaultValue(0)]
        public void SetElectricIconPadding(Control control, int value)
		{
			// Any nonzero padding makes the control electric first; zero on a non-electric control
			// changes nothing.
			if(value != 0)
			{
				this.SetElectric(control,true);
			}
			if(_mElectricControls.Contains(control))
			{
				// Stored padding is narrowed by IconNarrowing and widened again on read, e.g. a
				// value of 5 is stored as 3 and read back as 5.
				errorProvider1.SetIconPadding(control, value-IconNarrowing);
			}
		}
		
		
		#region private helper functions
		private void ShowHideElectricIcon(Control ctrl, string inputMsg)
		{
			string msg = inputMsg;

			// a text box only has an electric icon if it is enabled and read-write
			if (ctrl is System.Windows.Forms.TextBox textBox)
			{
				if (textBox.ReadOnly || !textBox.Enabled)
				{
					msg = null;
				}
			} // cognex numeric up down only has an electric icon if it is enabled and read-write
			else if (ctrl is Cognex.VisionProUI.Controls.Implementation.NumericUpDown cogNumericUpDown)
			{
				if (cogNumericUpDown.ReadOnly || !cogNumericUpDown.Enabled)
				{
					msg = null;
				}
			} // numeric up down only has an electric icon if it is enabled and read-write
			else if (ctrl is System.Windows.Forms.NumericUpDown nud)
			{
				if (nud.ReadOnly || !nud.Enabled)
				{
					msg = null;
				}
			} // other controls can have electric icon if they are enabed
			else if (!ctrl.Enabled)
			{
				msg = null;
			}
			if (GetElectricIconHidden(ctrl))
			{
				msg = null;
			}
			this.errorProvider1.SetError(ctrl,msg);
		}

		/// <summary>
		/// Register event handlers to react to any read-only changes
		/// on the specified control.  This function registers an internal event handler
		/// for the EnabledChanged event with each control.  It also registers for ReadOnlyChanged event
		/// with text box or any control that supports read-write text box. If the control is a Cognex NumericUpDownControl or
		/// NumericUpDown, don't directly register for the text box, instead translate this event to NumericUpDown and
		/// call the NumericUpDown UpdateElectricIcon method.
		/// </summary>
		/// <see cref="ElectricProvider.UpdateElectricIcon"/>
		/// <param name="control"></param>
		private void RegisterEventHandlers(Control control)
		{
			control.EnabledChanged += control_EnabledChanged;

			if (control is System.Windows.Forms.TextBox textBox)
			{
				textBox.ReadOnlyChanged += control_ReadOnlyChanged;
			}

			if (control is Cognex.VisionProUI.Controls.Implementation.NumericUpDown cogNumericUpDown)
			{
				cogNumericUpDown.ReadOnlyChanged += control_ReadOnlyChanged;
			}

			if (control is System.Windows.Forms.NumericUpDown numericUpDown)
			{
				foreach (Control ctrl in numericUpDown.Controls)
				{
					// the control within the numeric up down is a textbox
					if (ctrl is System.Windows.Forms.TextBox tb)
					{
						// Maps the inner text box back to its owner so a read-only change on it
						// refreshes the owner's icon.
						_textBoxToNumericUpDown.Add(tb, numericUpDown);
						tb.ReadOnlyChanged += subTextBox_ReadOnlyChanged;
						// Only the first inner text box is wired; returning here ends the method,
						// which is safe because this is its last step.
						return;
					}
				}
			}
		}

		/// <summary>
		/// Un-register event handlers to react to any read-only changes
		/// on the specified control.  This function un-registers the internal event handler
		/// for the EnabledChanged event with each control.  It also un-registers from the ReadOnlyChanged event
		/// with text box or any control that supports read-write text box. If the control is a Cognex NumericUpDownControl or
		/// NumericUpDown, the handler of the inner text box is removed.
		/// </summary>
		/// <see cref="ElectricProvider.UpdateElectricIcon"/>
		/// <param name="control"></param>
		private void UnregisterEventHandlers(Control control)
		{
			control.EnabledChanged -= control_EnabledChanged;

			if (control is System.Windows.Forms.TextBox textBox)
			{
				textBox.ReadOnlyChanged -= control_ReadOnlyChanged;
			}

			if (control is Cognex.VisionProUI.Controls.Implementation.NumericUpDown cogNumericUpDown)
			{
				cogNumericUpDown.ReadOnlyChanged -= control_ReadOnlyChanged;
			}

			if (control is System.Windows.Forms.NumericUpDown numericUpDown)
			{
				foreach (Control ctrl in numericUpDown.Controls)
				{
					// the contorl within the numeric up down is a textbox
					if (ctrl is System.Windows.Forms.TextBox tb)
					{
						// remove from dictionary
						_textBoxToNumericUpDown.Remove(tb);
						// unregister from event
						tb.ReadOnlyChanged -= subTextBox_ReadOnlyChanged;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Helper for managing Electric icon.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void control_EnabledChanged(object sender, EventArgs e)
		{
			// process for all controls
			Control control = (Control)sender;
			this.UpdateElectricIcon(control);
		}

		/// <summary>
		/// Helper for managing Electric icon.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void control_ReadOnlyChanged(object sender, EventArgs e)
		{
			// process within control
			Control control = (Control)sender; 
			this.UpdateElectricIcon(control);
		}

		/// <summary>
		/// Helper for managing Electric icon event callback from Text Box within NumericUpDown windows control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void subTextBox_ReadOnlyChanged(object sender, EventArgs e)
		{
			// translate read only changed event to numericUpDown event handler
			System.Windows.Forms.TextBox txtBox = (System.Windows.Forms.TextBox)sender;
			// The indexer throws if the text box is not in the dictionary; registration and
			// unregistration add and remove the entry together with the handler.
			this.UpdateElectricIcon(this._textBoxToNumericUpDown[txtBox]);
		}
		#endregion

	}
}
