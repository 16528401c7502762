#pragma warning disable 1591

namespace Cognex.Designer.WebHMI.Controls
{
	/// <summary>
	/// Display
	/// </summary>
	[Cognex.Designer.Core.DisplayName("Display")]
	[Cognex.Designer.Core.Category("In-Sight")]
	[Cognex.Designer.Core.Description(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Description")]
	[Cognex.Designer.Core.TypeName("CjsDisplay")]
	[Cognex.Designer.Core.DefaultComponentName("Display")]
	public class CjsDisplayProxy : Cognex.Designer.WebHMI.Controls.CjsCompositeControlProxy
	{
		/// <summary>
		/// None of these fields has an initializer, so they start at their defaults: false for the
		/// flags, 0 for the rotations and zoom type, 0.0 for the zoom level, and null for the view,
		/// colours and collections.
		/// </summary>
		private bool _enableGraphics;
		private int _imageRotation;
		private int _baseImageRotation;
		/// <summary>
		/// Holds only a reference to the View, so changes made inside that object raise no
		/// notification from this class.
		/// </summary>
		private Cognex.Designer.WebHMI.Controls.View _source;
		private Cognex.Designer.WebHMI.Controls.CjsColor _backgroundColor;
		private bool _clickToEdit;
		private bool _enableZoomLabel;
		/// <summary>
		/// The two selection collections are replaced as whole objects through their setters; their
		/// contents are never inspected here.
		/// </summary>
		private Cognex.Designer.WebHMI.Controls.CjsDisplayDataCollection _selectedGraphic;
		private Cognex.Designer.WebHMI.Controls.CjsDisplayDataCollection _selectedHandle;
		/// <summary>
		/// Kept as a double and compared through object.Equals in its setter, which gives NaN and
		/// signed-zero values the behaviour described at that setter.
		/// </summary>
		private double _zoomLevel;
		private int _zoomType;
		private bool _showToolbar;
		private bool _showEditButtons;
		private bool _showPanControl;
		private Cognex.Designer.WebHMI.Controls.CjsColor _selectedPixelColor;
		/// <summary>
		/// These two flags are published and saved but have no Editable or Bindable attribute,
		/// unlike most other properties in this class.
		/// </summary>
		private bool _isEditingInProgress;
		private bool _isAnyGraphicsAtInvalidLocation;

		/// <summary>
		/// Enable Graphics
		/// </summary>
		[Cognex.Designer.Core.DisplayName("Enable Graphics")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_EnableGraphics_Category")]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		public bool EnableGraphics
		{
			get
			{
				return this._enableGraphics;
			}
			set
			{
				// Comparing before storing makes repeated writes of the same value silent. For
				// example, setting true twice raises one notification, not two.
				if ((value) != (this._enableGraphics))
				{
					this._enableGraphics = value;
					// The field is assigned before NotifyChange runs, so any handler that reads
					// EnableGraphics during the notification sees the new value.
					NotifyChange("EnableGraphics");
				}
			}
		}

		/// <summary>
		/// Image Rotation
		/// </summary>
		[Cognex.Designer.Core.TypeEditor(@"webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.EnumProvider), typeof(Cognex.Designer.WebHMI.Controls.CjsViewRotationAngle))]
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable)]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_ImageRotation_Category")]
		[Cognex.Designer.Core.DisplayName("Image Rotation")]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.Bindable()]
		public int ImageRotation
		{
			get
			{
				return this._imageRotation;
			}
			set
			{
				// There is no range or enum check. Any int, for example 450 or -90, is stored
				// unchanged even though the type editor offers CjsViewRotationAngle values.
				if ((value) != (this._imageRotation))
				{
					this._imageRotation = value;
					NotifyChange("ImageRotation");
				}
			}
		}

		/// <summary>
		/// Base Image Rotation
		/// </summary>
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.DisplayName("Base Image Rotation")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_BaseImageRotation_Category")]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes, "LegacyInSight")]
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable, "LegacyInSight")]
		[Cognex.Designer.Core.Bindable()]
		public int BaseImageRotation
		{
			get
			{
				return this._baseImageRotation;
			}
			set
			{
				// Follows the same compare, store and notify pattern as ImageRotation, but this
				// value is kept separately and nothing here links the two.
				if ((value) != (this._baseImageRotation))
				{
					this._baseImageRotation = value;
					NotifyChange("BaseImageRotation");
				}
			}
		}

		/// <summary>
		/// Source
		/// </summary>
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_Source_Category")]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.DisplayName("Source")]
		[Cognex.Designer.Core.TypeEditor(@"webhmi_disabled")]
		[Cognex.Designer.Core.Bindable()]
		public Cognex.Designer.WebHMI.Controls.View Source
		{
			get
			{
				return this._source;
			}
			set
			{
				// object.Equals returns true when both are null or are the same reference, so null
				// to null is silent. Null to a view, or a view to null, always notifies, and
				// otherwise the View type's own Equals decides.
				if (!object.Equals(value, this._source))
				{
					this._source = value;
					NotifyChange("Source");
				}
			}
		}

		/// <summary>
		/// Background Color
		/// </summary>
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_BackgroundColor_Category")]
		[Cognex.Designer.Core.DisplayName("Background Color")]
		[Cognex.Designer.Core.Saved()]
		public Cognex.Designer.WebHMI.Controls.CjsColor BackgroundColor
		{
			get
			{
				return this._backgroundColor;
			}
			set
			{
				// Whether two CjsColor values count as equal, and so whether a notification is
				// raised, is decided by that type's Equals through object.Equals.
				if (!object.Equals(value, this._backgroundColor))
				{
					this._backgroundColor = value;
					NotifyChange("BackgroundColor");
				}
			}
		}

		/// <summary>
		/// Click to Edit
		/// </summary>
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.DisplayName("Click to Edit")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_ClickToEdit_Category")]
		public bool ClickToEdit
		{
			get
			{
				return this._clickToEdit;
			}
			set
			{
				if ((value) != (this._clickToEdit))
				{
					this._clickToEdit = value;
					NotifyChange("ClickToEdit");
				}
			}
		}

		/// <summary>
		/// Enable Zoom Label
		/// </summary>
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.DisplayName("Enable Zoom Label")]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_EnableZoomLabel_Category")]
		public bool EnableZoomLabel
		{
			get
			{
				return this._enableZoomLabel;
			}
			set
			{
				// object.Equals boxes both bools here but gives the same result as !=, so only a
				// real true/false change notifies.
				if (!object.Equals(value, this._enableZoomLabel))
				{
					this._enableZoomLabel = value;
					NotifyChange("EnableZoomLabel");
				}
			}
		}

		/// <summary>
		/// Selected Graphic
		/// </summary>
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.TypeEditor(@"webhmi_disabled")]
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable)]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.DisplayName("Selected Graphic")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_SelectedGraphic_Category")]
		public Cognex.Designer.WebHMI.Controls.CjsDisplayDataCollection SelectedGraphic
		{
			get
			{
				return this._selectedGraphic;
			}
			set
			{
				// Assigning the same collection instance again is silent even if its items were
				// changed in between, because object.Equals first checks reference identity.
				if (!object.Equals(value, this._selectedGraphic))
				{
					this._selectedGraphic = value;
					NotifyChange("SelectedGraphic");
				}
			}
		}

		/// <summary>
		/// Selected Handle
		/// </summary>
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable)]
		[Cognex.Designer.Core.DisplayName("Selected Handle")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_SelectedHandle_Category")]
		[Cognex.Designer.Core.TypeEditor(@"webhmi_disabled")]
		[Cognex.Designer.Core.Bindable()]
		public Cognex.Designer.WebHMI.Controls.CjsDisplayDataCollection SelectedHandle
		{
			get
			{
				return this._selectedHandle;
			}
			set
			{
				// Same rule as SelectedGraphic: a new instance, or a switch to or from null,
				// notifies, and reassigning the same instance does not.
				if (!object.Equals(value, this._selectedHandle))
				{
					this._selectedHandle = value;
					NotifyChange("SelectedHandle");
				}
			}
		}

		/// <summary>
		/// Zoom Level
		/// </summary>
		[Cognex.Designer.Core.TypeEditor(@"webhmi_disabled")]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_ZoomLevel_Category")]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.DisplayName("Zoom Level")]
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable)]
		public double ZoomLevel
		{
			get
			{
				return this._zoomLevel;
			}
			set
			{
				// Unlike !=, object.Equals on doubles treats NaN as equal to NaN, so writing NaN
				// twice notifies only once. It also treats 0.0 and -0.0 as equal, so switching
				// between them raises nothing.
				if (!object.Equals(value, this._zoomLevel))
				{
					this._zoomLevel = value;
					NotifyChange("ZoomLevel");
				}
			}
		}

		/// <summary>
		/// Zoom Type
		/// </summary>
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_ZoomType_Category")]
		[Cognex.Designer.Core.DisplayName("Zoom Type")]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.TypeEditor(@"webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.EnumProvider), typeof(Cognex.Designer.WebHMI.Controls.CjsZoomType))]
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable)]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Saved()]
		public int ZoomType
		{
			get
			{
				return this._zoomType;
			}
			set
			{
				// As with ImageRotation, any int is stored as given. Values outside those offered
				// by the CjsZoomType editor are neither rejected nor clamped.
				if ((value) != (this._zoomType))
				{
					this._zoomType = value;
					NotifyChange("ZoomType");
				}
			}
		}

		/// <summary>
		/// Show Toolbar
		/// </summary>
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_ShowToolbar_Category")]
		[Cognex.Designer.Core.DisplayName("Show Toolbar")]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		public bool ShowToolbar
		{
			get
			{
				return this._showToolbar;
			}
			set
			{
				if ((value) != (this._showToolbar))
				{
					this._showToolbar = value;
					NotifyChange("ShowToolbar");
				}
			}
		}

		/// <summary>
		/// Show Edit Buttons
		/// </summary>
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_ShowEditButtons_Category")]
		[Cognex.Designer.Core.DisplayName("Show Edit Buttons")]
		public bool ShowEditButtons
		{
			get
			{
				return this._showEditButtons;
			}
			set
			{
				// Uses object.Equals where the other bool setters use !=. For bools the outcome is
				// the same.
				if (!object.Equals(value, this._showEditButtons))
				{
					this._showEditButtons = value;
					NotifyChange("ShowEditButtons");
				}
			}
		}

		/// <summary>
		/// Show Pan Control
		/// </summary>
		[Cognex.Designer.Core.DisplayName("Show Pan Control")]
		[Cognex.Designer.Core.Bindable()]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_ShowPanControl_Category")]
		public bool ShowPanControl
		{
			get
			{
				return this._showPanControl;
			}
			set
			{
				// Boxed comparison again, with the same result as !=. Only a change from false to
				// true or back calls NotifyChange.
				if (!object.Equals(value, this._showPanControl))
				{
					this._showPanControl = value;
					NotifyChange("ShowPanControl");
				}
			}
		}

		/// <summary>
		/// Selected Pixel Color
		/// </summary>
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsDisplayProxy_Props_SelectedPixelColor_Category")]
		[Cognex.Designer.Core.DisplayName("Selected Pixel Color")]
		[Cognex.Designer.Core.Saved()]
		[Cognex.Designer.Core.Editable(Cognex.Designer.Core.VisibleOnline.Yes)]
		[Cognex.Designer.Core.TypeEditor(@"webhmi_disabled")]
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable)]
		[Cognex.Designer.Core.Bindable()]
		public Cognex.Designer.WebHMI.Controls.CjsColor SelectedPixelColor
		{
			get
			{
				return this._selectedPixelColor;
			}
			set
			{
				// Uses the same compare, store and notify steps as BackgroundColor. A change to or
				// from null always counts as a change.
				if (!object.Equals(value, this._selectedPixelColor))
				{
					this._selectedPixelColor = value;
					NotifyChange("SelectedPixelColor");
				}
			}
		}

		/// <summary>
		/// Is Editing in Progress
		/// </summary>
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable)]
		[Cognex.Designer.Core.Saved()]
		public bool IsEditingInProgress
		{
			get
			{
				return this._isEditingInProgress;
			}
			set
			{
				// Writing the same flag again raises no notification, so listeners only hear of
				// real changes between true and false.
				if ((value) != (this._isEditingInProgress))
				{
					this._isEditingInProgress = value;
					NotifyChange("IsEditingInProgress");
				}
			}
		}

		/// <summary>
		/// Is Any Graphics At Invalid Location
		/// </summary>
		[Cognex.Designer.Core.Published(Cognex.Designer.Core.Tags.TagCreationOption.Bindable)]
		[Cognex.Designer.Core.Saved()]
		public bool IsAnyGraphicsAtInvalidLocation
		{
			get
			{
				return this._isAnyGraphicsAtInvalidLocation;
			}
			set
			{
				// Like IsEditingInProgress, this flag is published and saved only, and it notifies
				// only when its value flips.
				if ((value) != (this._isAnyGraphicsAtInvalidLocation))
				{
					this._isAnyGraphicsAtInvalidLocation = value;
					NotifyChange("IsAnyGraphicsAtInvalidLocation");
				}
			}
		}

		/// <summary>
		/// EditGraphic
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void EditGraphic([Cognex.Designer.Core.TypeEditor(@"EditGraphicInfo")] Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo address)
		{
		}

		/// <summary>
		/// EndEditGraphic
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void EndEditGraphic()
		{
		}

		/// <summary>
		/// CancelEditGraphic
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void CancelEditGraphic()
		{
		}

		/// <summary>
		/// Rotate90CW
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void Rotate90CW()
		{
		}

		/// <summary>
		/// Rotate90CCW
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void Rotate90CCW()
		{
		}

		/// <summary>
		/// ZoomIn
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void ZoomIn()
		{
		}

		/// <summary>
		/// ZoomOut
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void ZoomOut()
		{
		}

		/// <summary>
		/// ZoomToFit
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void ZoomToFit()
		{
		}

		/// <summary>
		/// ZoomToFill
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void ZoomToFill()
		{
		}

		/// <summary>
		/// ZoomToFixed
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void ZoomToFixed()
		{
		}

		/// <summary>
		/// Pan
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void Pan(System.Decimal x, System.Decimal y)
		{
		}

		/// <summary>
		/// PanTo
		/// </summary>
		[Cognex.Designer.Core.Published()]
		public void PanTo(System.Decimal x, System.Decimal y)
		{
		}
	}
}
