/*
 * An abstract partial base for web HMI control proxies that derives from WebElement and holds the
 * shared look and state settings: rotation, opacity, tooltip, visibility, enabled state, tab
 * order, authorization, background, border, corner rounding and drop shadow. Each property keeps
 * its value in a private field, and its setter calls NotifyChange only when the new value differs
 * from the stored one. The name passed to NotifyChange comes from GetString with a fixed number
 * for each property. Attributes on each property mark it as saved, and most also as bindable, not
 * editable, named and placed in a resource category.
 */
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsControlBase")]
	[DisplayName("parse_error")]
	[Category("parse_error")]
	[Description(typeof(ControlResources), "CjsControlBaseProxy_Description")]
	public abstract partial class CjsControlBaseProxy : WebElement
	{
		/// <summary>
		/// Plain backing fields, one per property below; no code here reads or writes them except
		/// each property's own getter and setter.
		/// </summary>
		private double rotation;

		private double opacity;

		private string toolTip;

		private bool visible;

		private bool enabled;

		private int tabIndex;

		private bool authorization;

		private CjsColor backgroundColor;

		private CjsBorderStyle borderStyle;

		private int borderSize;

		private CjsColor borderColor;

		private int cornerRadius;

		private CjsCornerRadiusUnit cornerRadiusUnit;

		private bool dropShadow;

		/// <summary>
		/// The constructor is protected because the class is abstract, so it runs only as part of
		/// building a derived proxy; its single call runs before any derived constructor body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CjsControlBaseProxy()
		{
			cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.j4vLAnVzKxTQv();
		}

		/// <summary>
		/// Turns a numeric id into the property name string passed to NotifyChange; every setter
		/// calls it only after it has decided the value changed, so an unchanged assignment never
		/// calls it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetString(int id)
		{
			return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
		}

		/// <summary>
		/// Rotation overrides a member from the base type, so code holding a WebElement reaches
		/// this field and this change notification.
		/// </summary>
		[Editable(false)]
		[Bindable]
		[Saved]
		[DisplayName("Rotation")]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Rotation_Category")]
		public override double Rotation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.rotation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// object.Equals boxes both doubles and uses Double.Equals, so assigning NaN while
				// NaN is stored counts as no change and raises no notification.
				if (!object.Equals(value, this.rotation))
				{
					this.rotation = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(680));
				}
			}
		}

		/// <summary>
		/// Like every setter here, Opacity raises at most one notification per assignment: 0.5 to
		/// 0.5 raises none, while 0.5 to 0.55 stores 0.55 and notifies once.
		/// </summary>
		[Editable(false)]
		[Saved]
		[Bindable]
		[DisplayName("Opacity")]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Opacity_Category")]
		[TypeEditor("double", new object[]
		{
			0,
			1,
			0.05
		})]
		public double Opacity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.opacity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The setter does not clamp, so a value set from code outside the editor range 0
				// to 1 is stored and notified as given.
				if (!object.Equals(value, this.opacity))
				{
					this.opacity = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(700));
				}
			}
		}

		/// <summary>
		/// For strings, object.Equals compares content, and two nulls count as equal, so clearing
		/// an already null tooltip raises no notification.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_ToolTip_Category")]
		[Editable(false)]
		[Saved]
		[Bindable]
		[DisplayName("ToolTip")]
		public string ToolTip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.toolTip;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.toolTip))
				{
					this.toolTip = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(718));
				}
			}
		}

		[Bindable]
		[Saved]
		[DisplayName("Visible")]
		[Editable(false)]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Visible_Category")]
		public bool Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.visible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.visible))
				{
					this.visible = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(736));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Enabled_Category")]
		[Editable(false)]
		[Saved]
		[Bindable]
		[DisplayName("Enabled")]
		public bool Enabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.enabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.enabled))
				{
					this.enabled = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(754));
				}
			}
		}

		/// <summary>
		/// TabIndex has no Bindable attribute, unlike most properties here, but it is still saved
		/// and still notifies on change.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_TabIndex_Category")]
		[Saved]
		[Editable(false)]
		[DisplayName("Tab Index")]
		public int TabIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.tabIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.tabIndex))
				{
					this.tabIndex = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(772));
				}
			}
		}

		/// <summary>
		/// Authorization carries only the Saved attribute, with no display name, category or
		/// Bindable marker, yet its setter follows the same compare, store and notify steps.
		/// </summary>
		[Saved]
		public bool Authorization
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.authorization;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.authorization))
				{
					this.authorization = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(792));
				}
			}
		}

		/// <summary>
		/// Whether assigning a new CjsColor counts as a change depends on the equality that
		/// CjsColor defines, because object.Equals defers to it.
		/// </summary>
		[Saved]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BackgroundColor_Category")]
		[Editable(false)]
		[Bindable]
		[DisplayName("Background Color")]
		public CjsColor BackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.backgroundColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.backgroundColor))
				{
					this.backgroundColor = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(822));
				}
			}
		}

		[Bindable]
		[Editable(false)]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderStyle_Category")]
		[Saved]
		[DisplayName("Border Style")]
		public CjsBorderStyle BorderStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.borderStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.borderStyle))
				{
					this.borderStyle = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(554));
				}
			}
		}

		/// <summary>
		/// BorderSize and BorderColor are virtual, so a derived proxy that overrides them can skip
		/// this field and this notification.
		/// </summary>
		[Saved]
		[DisplayName("Border Size")]
		[Editable(false)]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderSize_Category")]
		[Bindable]
		public virtual int BorderSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.borderSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.borderSize))
				{
					this.borderSize = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(580));
				}
			}
		}

		[Editable(false)]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderColor_Category")]
		[Saved]
		[Bindable]
		[DisplayName("Border Color")]
		public virtual CjsColor BorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.borderColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.borderColor))
				{
					this.borderColor = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(856));
				}
			}
		}

		[Saved]
		[Bindable]
		[DisplayName("Corner Radius")]
		[Editable(false)]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_CornerRadius_Category")]
		public int CornerRadius
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.cornerRadius;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.cornerRadius))
				{
					this.cornerRadius = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(882));
				}
			}
		}

		/// <summary>
		/// CornerRadiusUnit is kept apart from CornerRadius, and each setter notifies on its own,
		/// so changing both raises two notifications.
		/// </summary>
		[Editable(false)]
		[DisplayName("Corner Radius Unit")]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_CornerRadiusUnit_Category")]
		[Saved]
		public CjsCornerRadiusUnit CornerRadiusUnit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.cornerRadiusUnit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.cornerRadiusUnit))
				{
					this.cornerRadiusUnit = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(910));
				}
			}
		}

		/// <summary>
		/// DropShadow ends the set; each property here follows the same field, compare and notify
		/// steps, and that pattern needs copying for any new one.
		/// </summary>
		[Saved]
		[DisplayName("Drop Shadow")]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_DropShadow_Category")]
		[Editable(false)]
		[Bindable]
		public bool DropShadow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dropShadow;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this.dropShadow))
				{
					this.dropShadow = value;
					this.NotifyChange(CjsControlBaseProxy.GetString(946));
				}
			}
		}
	}
}
