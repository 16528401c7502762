/*
 * Holds the common appearance and behavior settings of a web HMI control proxy as private fields
 * behind public properties. Every setter follows one pattern. It compares the new value with the
 * stored one through the static object.Equals, stores the value only when they differ, and then
 * calls NotifyChange with the property's name, so listeners hear only about real changes. The
 * properties share no state with each other and need no call order. Attributes on each property
 * give the designer its category, label and editor, and mark most properties as saved and
 * bindable.
 */
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System;

namespace Cognex.Designer.WebHMI.Controls
{
	[Description(typeof(ControlResources), "CjsControlBaseProxy_Description")]
	[Category(typeof(ControlResources), "PictureContainerControlElementCategory")]
	[DisplayName(typeof(ControlResources), "CjsControlBaseProxy_DisplayName")]
	[TypeName("CjsControlBase")]
	public abstract class CjsControlBaseProxy : WebElement
	{
		/// <summary>
		/// Backing fields start at their type defaults, so a fresh proxy reads Visible and Enabled
		/// as false, Opacity as 0 and ToolTip as null until something assigns the properties.
		/// </summary>
		private double _rotation;
		private double _opacity;
		private string _toolTip;
		private bool _visible;
		private bool _enabled;
		private int _tabIndex;
		private bool _authorization;
		private CjsColor _backgroundColor;
		private CjsBorderStyle _borderStyle;
		private int _borderSize;
		private CjsColor _borderColor;
		private int _cornerRadius;
		private CjsCornerRadiusUnit _cornerRadiusUnit;
		private bool _dropShadow;

		/// <summary>
		/// Overrides the base element's Rotation so its changes pass through the same
		/// compare-then-notify setter as the other properties.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Rotation_Category")]
		[Editable(EditorVisibility.Default)]
		[Bindable]
		[Saved]
		[DisplayName("Rotation")]
		public override double Rotation
		{
			get { return _rotation; }
			set
			{
				// object.Equals boxes both doubles and compares them with Double.Equals. Assigning
				// 0.0 when the field holds -0.0 raises no notification, and NaN assigned over NaN
				// counts as equal, so no repeated change event fires.
				if (!Equals(value, _rotation))
				{
					_rotation = value;
					NotifyChange(nameof(Rotation));
				}
			}
		}
		/// <summary>
		/// The editor attribute offers values from 0 to 1 in 0.05 steps, but the setter does not
		/// clamp, so code can still store 1.5 or -0.2.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Opacity_Category")]
		[DisplayName("Opacity")]
		[Editable(EditorVisibility.Default)]
		[TypeEditor("double", 0, 1, 0.05)]
		[Saved]
		[Bindable]
		public double Opacity
		{
			get { return _opacity; }
			set
			{
				if (!Equals(value, _opacity))
				{
					_opacity = value;
					NotifyChange(nameof(Opacity));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_ToolTip_Category")]
		[DisplayName("ToolTip")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		[Bindable]
		public string ToolTip
		{
			get { return _toolTip; }
			set
			{
				// For strings, object.Equals compares contents and handles null. Assigning equal
				// text held in a different string instance, or null over null, does not notify.
				if (!Equals(value, _toolTip))
				{
					_toolTip = value;
					NotifyChange(nameof(ToolTip));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Visible_Category")]
		[DisplayName("Visible")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		[Bindable]
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (!Equals(value, _visible))
				{
					_visible = value;
					NotifyChange(nameof(Visible));
				}
			}
		}
		[Saved]
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Enabled_Category")]
		[DisplayName("Enabled")]
		[Editable(EditorVisibility.Default)]
		[Bindable]
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (!Equals(value, _enabled))
				{
					_enabled = value;
					NotifyChange(nameof(Enabled));
				}
			}
		}
		/// <summary>
		/// Unlike most properties here, TabIndex has no Bindable attribute, and Authorization and
		/// CornerRadiusUnit below lack it too.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_TabIndex_Category")]
		[DisplayName("Tab Index")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		public int TabIndex
		{
			get { return _tabIndex; }
			set
			{
				if (!Equals(value, _tabIndex))
				{
					_tabIndex = value;
					NotifyChange(nameof(TabIndex));
				}
			}
		}
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Authorization_Category")]
		[DisplayName("Authorization")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		public bool Authorization
		{
			get { return _authorization; }
			set
			{
				if (!Equals(value, _authorization))
				{
					_authorization = value;
					NotifyChange(nameof(Authorization));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BackgroundColor_Category")]
		[DisplayName("Background Color")]
		[Editable(EditorVisibility.Default)]
		[Bindable]
		[Saved]
		public CjsColor BackgroundColor
		{
			get { return _backgroundColor; }
			set
			{
				// The comparison uses whatever equality CjsColor defines, so whether an
				// equal-looking color triggers a notification depends on that type.
				if (!Equals(value, _backgroundColor))
				{
					_backgroundColor = value;
					NotifyChange(nameof(BackgroundColor));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderStyle_Category")]
        [DisplayName("Border Style")]
        [Editable(EditorVisibility.Default)]
        [Bindable]
        [Saved]
        public CjsBorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				if (!Equals(value, _borderStyle))
				{
					_borderStyle = value;
					NotifyChange(nameof(BorderStyle));
				}
			}
		}

		/// <summary>
		/// BorderSize and BorderColor are virtual so a derived proxy can replace them; an override
		/// that does not call this setter also skips its NotifyChange call.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderSize_Category")]
		[DisplayName("Border Size")]
		[Editable(EditorVisibility.Default)]
		[Bindable]
		[Saved]
		public virtual int BorderSize
		{
			get { return _borderSize; }
			set
			{
				if (!Equals(value, _borderSize))
				{
					_borderSize = value;
					NotifyChange(nameof(BorderSize));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderColor_Category")]
		[DisplayName("Border Color")]
		[Editable(EditorVisibility.Default)]
		[Bindable]
		[Saved]
		public virtual CjsColor BorderColor
		{
			get { return _borderColor; }
			set
			{
				if (!Equals(value, _borderColor))
				{
					_borderColor = value;
					NotifyChange(nameof(BorderColor));
				}
			}
		}

		/// <summary>
		/// CornerRadius and CornerRadiusUnit are separate fields with separate notifications, so
		/// changing both raises two change events, one per property.
		/// </summary>
		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_CornerRadius_Category")]
		[DisplayName("Corner Radius")]
		[Editable(EditorVisibility.Default)]
		[Bindable]
		[Saved]
		public int CornerRadius
		{
			get { return _cornerRadius; }
			set
			{
				if (!Equals(value, _cornerRadius))
				{
					_cornerRadius = value;
					NotifyChange(nameof(CornerRadius));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_CornerRadiusUnit_Category")]
		[DisplayName("Corner Radius Unit")]
		[Editable(EditorVisibility.Default)]
		[Saved]
		public CjsCornerRadiusUnit CornerRadiusUnit
		{
			get { return _cornerRadiusUnit; }
			set
			{
				if (!Equals(value, _cornerRadiusUnit))
				{
					_cornerRadiusUnit = value;
					NotifyChange(nameof(CornerRadiusUnit));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsControlBaseProxy_Props_DropShadow_Category")]
		[DisplayName("Drop Shadow")]
		[Editable(EditorVisibility.Default)]
		[Bindable]
		[Saved]
		public bool DropShadow
		{
			get { return _dropShadow; }
			set
			{
				if (!Equals(value, _dropShadow))
				{
					_dropShadow = value;
					NotifyChange(nameof(DropShadow));
				}
			}
		}

		/// <summary>
		/// Protected and empty: only derived proxies can construct this type, and it assigns no
		/// initial values.
		/// </summary>
		protected CjsControlBaseProxy()
		{
		}
	}
}
