namespace Cognex.Designer.WebHMI.Controls
{
	using Cognex.Designer.Core;

	/// <summary>
	/// Main class for the Recorded Image Viewer proxy element.
	/// </summary>
	[DefaultComponentName("RecordedImageViewer")]
	[Description(typeof(ControlResources), "CjsRecordedImageViewerProxy_Description")]
	[DisplayName("Recorded Image Viewer")]
	[TypeName("CjsRecordedImageViewer")]
	[Category("Vision Controls and Displays")]
	public class CjsRecordedImageViewerProxy : CjsPanelProxy
	{
		/// <summary>
		/// Every setter in this class raises NotifyChange only when object.Equals reports a
		/// different value, so assigning the current value again sends no change notification.
		/// </summary>
		private bool enableZoomLabel;

		private bool showPanControl;

		private bool showToolbar;

		private bool enableGraphics;

		private double zoomLevel;

		private string selectedImage;

		private bool authorization;

		private bool enabled;

		private CjsColor backgroundColor;

		private string directory;

		private CjsFileOrder orderBy;

		private bool fileSelectorVisible;

		private string filter;

		/// <summary>
		/// Gets or sets a value indicating whether to show the zoom label control.
		/// </summary>
		/// <returns>
		///   <c>true</c> to show the Zoom % control; otherwise, <c>false</c>.
		/// </returns>
		[Saved]
		[DisplayName("Enable Zoom Label")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_EnableZoomLabel_Category")]
		[Bindable]
		[Editable]
		public bool EnableZoomLabel
		{
			get
			{
				return this.enableZoomLabel;
			}

			set
			{
				// The bool is boxed for object.Equals, so the comparison is by value, not by
				// reference.
				if (!object.Equals(value, this.enableZoomLabel))
				{
					this.enableZoomLabel = value;
					this.NotifyChange("EnableZoomLabel");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the pan control is active.
		/// </summary>
		/// <returns>
		///   <c>true</c> if the pan control is active; otherwise, <c>false</c>.
		/// </returns>
		[Saved]
		[DisplayName("Show Pan Control")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ShowPanControl_Category")]
		[Bindable]
		[Editable]
		public bool ShowPanControl
		{
			get
			{
				return this.showPanControl;
			}

			set
			{
				if (!object.Equals(value, this.showPanControl))
				{
					this.showPanControl = value;
					this.NotifyChange("ShowPanControl");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show a toolbar containing a zoom label and zoom and pan buttons.
		/// </summary>
		/// <returns>
		///   <c>true</c> to show the toolbar; otherwise, <c>false</c>.
		/// </returns>
		[Saved]
		[DisplayName("Show Toolbar")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ShowToolbar_Category")]
		[Bindable]
		[Editable]
		public bool ShowToolbar
		{
			get
			{
				return this.showToolbar;
			}

			set
			{
				if (!object.Equals(value, this.showToolbar))
				{
					this.showToolbar = value;
					this.NotifyChange("ShowToolbar");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the graphics are active.
		/// </summary>
		/// <returns>
		///   <c>True</c> if the graphics are active; otherwise, <c>false</c>.
		/// </returns>
		[Saved]
		[DisplayName("Enable Graphics")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_EnableGraphics_Category")]
		[Bindable]
		[Editable]
		public bool EnableGraphics
		{
			get
			{
				return this.enableGraphics;
			}

			set
			{
				if (!object.Equals(value, this.enableGraphics))
				{
					this.enableGraphics = value;
					this.NotifyChange("EnableGraphics");
				}
			}
		}

		/// <summary>
		/// Gets or sets the current zoom level.
		/// </summary>
		/// <returns>
		/// A <see cref="System.Double"/> containing the zoom percentage.
		/// </returns>
		[Saved]
		[DisplayName("Zoom Level")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ZoomLevel_Category")]
		[Published(Tags.TagCreationOption.ReadWrite)]
		[TypeEditor("webhmi_disabled")]
		[Bindable]
		[Editable]
		public double ZoomLevel
		{
			get
			{
				return this.zoomLevel;
			}

			set
			{
				// object.Equals on boxed doubles treats NaN as equal to NaN, so repeatedly
				// assigning NaN notifies once, whereas 0.0 and -0.0 compare equal and setting one
				// over the other raises no notification.
				if (!object.Equals(value, this.zoomLevel))
				{
					this.zoomLevel = value;
					this.NotifyChange("ZoomLevel");
				}
			}
		}

		/// <summary>
		/// Gets or sets the selected image.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> containing the id to the selected image.
		/// </returns>
		[Editable]
		[Bindable]
		[Saved]
		[DisplayName("Selected Image")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_SelectedImage_Category")]
		public string SelectedImage
		{
			get
			{
				return this.selectedImage;
			}

			set
			{
				// Strings are compared by content through object.Equals, and null differs from an
				// empty string, so changing from null to "" raises a notification.
				if (!object.Equals(value, this.selectedImage))
				{
					this.selectedImage = value;
					this.NotifyChange("SelectedImage");
				}
			}
		}

		/// <summary>
		/// Gets or sets the image authorization setting.
		/// </summary>
		/// <returns>
		///	<c>true</c> if the camera authorization check is active, otherwise <c>false</c>.
		/// </returns>
		[Editable]
		[DisplayName("Authorization")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Authorization_Category")]
		[Saved]
		public bool Authorization
		{
			get
			{
				return this.authorization;
			}

			set
			{
				if (!object.Equals(value, this.authorization))
				{
					this.authorization = value;
					this.NotifyChange("Authorization");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control is enabled.
		/// </summary>
		/// <returns>
		///   <c>true</c> if the control is enabled; otherwise, <c>false</c>.
		/// </returns>
		[Editable]
		[Bindable]
		[Saved]
		[DisplayName("Enabled")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Enabled_Category")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}

			set
			{
				if (!object.Equals(value, this.enabled))
				{
					this.enabled = value;
					this.NotifyChange("Enabled");
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		/// <value>
		/// The background color.
		/// </value>
		[Editable]
		[Bindable]
		[Saved]
		[DisplayName("Background Color")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_BackgroundColor_Category")]
		public CjsColor BackgroundColor
		{
			get
			{
				return this.backgroundColor;
			}

			set
			{
				// object.Equals uses CjsColor's own equality, so whether setting an equivalent
				// color notifies depends on how CjsColor defines Equals.
				if (!object.Equals(value, this.backgroundColor))
				{
					this.backgroundColor = value;
					this.NotifyChange("BackgroundColor");
				}
			}
		}

		/// <summary>
		/// Gets or sets the path to the folder that contains the images.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> containing the folder path.
		/// </returns>
		[Editable]
		[Saved]
		[Bindable]
		[DisplayName("Directory")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Directory_Category")]
		public string Directory
		{
			get
			{
				return this.directory;
			}

			set
			{
				// The folder path is stored exactly as given, with no trimming, normalizing or
				// existence check, so paths differing only in case or separators count as a
				// change.
				if (!object.Equals(value, this.directory))
				{
					this.directory = value;
					this.NotifyChange("Directory");
				}
			}
		}

		/// <summary>
		/// Gets or sets the file order.
		/// </summary>
		/// <returns>
		/// A <c>CjsFileOrder</c> containing the file order.
		/// </returns>
		[Editable]
		[Bindable]
		[Saved]
		[DisplayName("Order by")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_OrderBy_Category")]
		public CjsFileOrder OrderBy
		{
			get
			{
				return this.orderBy;
			}

			set
			{
				// OrderBy accepts any CjsFileOrder value, including values outside the defined
				// members, because nothing here checks the enum range.
				if (!object.Equals(value, this.orderBy))
				{
					this.orderBy = value;
					this.NotifyChange("OrderBy");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show the file filter control.
		/// </summary>
		/// <returns>
		///   <c>true</c> to show the file filter control; otherwise, <c>false</c>.
		/// </returns>
		[Editable]
		[Bindable]
		[Saved]
		[DisplayName("Show File Selector")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_FileSelectorVisible_Category")]
		public bool FileSelectorVisible
		{
			get
			{
				return this.fileSelectorVisible;
			}

			set
			{
				if (!object.Equals(value, this.fileSelectorVisible))
				{
					this.fileSelectorVisible = value;
					this.NotifyChange("FileSelectorVisible");
				}
			}
		}

		/// <summary>
		/// Gets or sets the filter to use in the file filter.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> containing the filter.
		/// </returns>
		[Editable]
		[Bindable]
		[Saved]
		[DisplayName("Filter")]
		[Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Filter_Category")]
		public string Filter
		{
			get
			{
				return this.filter;
			}

			set
			{
				// The filter text is stored unchanged and an empty or null filter is accepted as
				// is.
				if (!object.Equals(value, this.filter))
				{
					this.filter = value;
					this.NotifyChange("Filter");
				}
			}
		}

		/// <summary>
		/// Refresh.
		/// </summary>
		[Published]
		public void Refresh()
		{
		}

		/// <summary>
		/// Previous Image.
		/// </summary>
		[Published]
		public void PreviousImage()
		{
		}

		/// <summary>
		/// Next Image.
		/// </summary>
		[Published]
		public void NextImage()
		{
		}

		/// <summary>
		/// Gets a value indicating whether the control can be pasted on the designer.
		/// </summary>
		/// <value>
		/// The accept designer paste.
		/// </value>
		public override bool AcceptDesignerPaste
		{
			// Returning false means the designer does not accept this element when pasting.
			get
			{
				return false;
			}
		}
	}
}
