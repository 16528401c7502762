/*
 * Extends the button accessibility model so a toggle button reports its toggle state and changes
 * it when a client invokes the default action. The constructor gives the owner the CheckButton
 * role and subscribes to toggle changes so that clients are notified. DoDefaultAction gets the
 * next state from GetNextToggleState, and State reads the current state on each query.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Telerik.WinControls.CodedUI;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;

namespace Cognex.InSight.Controls.UI.Accessibility
{
	[ComVisible(true)]
	class ToggleButtonAccessibleObject : ButtonAccessibleObject
	{
		private readonly RadToggleButton mOwner;

		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleButtonAccessibleObject"/> class.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		public ToggleButtonAccessibleObject(RadToggleButton owner, string name) : base(owner, name)
		{
			mOwner = owner;
			// This runs after the base constructor's PushButton call, so the CheckButton call
			// comes last.
			AccessibleObjectUtility.SetAccessiblePropertiesForControl(Owner, AccessibleRole.CheckButton);
			mOwner.ToggleStateChanged += owner_ToggleStateChanged;
		}

		private void owner_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			// This fires on every toggle change, including changes made through DoDefaultAction.
			NotifyClients(AccessibleEvents.Focus);
		}

		public override void DoDefaultAction()
		{
			mOwner.ToggleState = GetNextToggleState(mOwner.ToggleState);
		}

		/// <summary>
		/// A three-state button cycles On, Indeterminate, Off, then On again; a two-state button
		/// alternates between On and Off.
		/// </summary>
		private ToggleState GetNextToggleState(ToggleState toggleState)
		{
			if(toggleState == ToggleState.On)
			{
				if(mOwner.IsThreeState)
					return ToggleState.Indeterminate;
				else
					return ToggleState.Off;
			}
			else if(toggleState == ToggleState.Indeterminate)
			{
				return ToggleState.Off;
			}
			else
			{
				return ToggleState.On;
			}
		}

		public override AccessibleStates State
		{
			[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				AccessibleStates accessibleState = base.State;
				switch(mOwner.ToggleState)
				{
					case ToggleState.On:
						accessibleState = accessibleState | AccessibleStates.Checked;
						break;

					case ToggleState.Indeterminate:
						accessibleState = accessibleState | AccessibleStates.Mixed;
						break;
				}
				// Uses the root element's mouse state, while base.State checks ButtonElement.
				bool mouseDown = mOwner.RootElement.IsMouseDown;
				if(mouseDown)
				{
					accessibleState = accessibleState | AccessibleStates.Pressed;
				}
				return accessibleState;
			}
		}
	}
}
