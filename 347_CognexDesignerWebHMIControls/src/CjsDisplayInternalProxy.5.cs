/*
 * Holds a display control's settings and runtime state as saved, bindable properties for the
 * designer. Each setter compares the incoming value with its backing field through static
 * object.Equals and calls NotifyChange with the property's own name only when they differ, so
 * rewriting an equal value raises nothing. Rotation keeps no field of its own and forwards to the
 * base class. The published methods give named entry points with parameters, and none of them
 * reads or writes any field or property of this class.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Remote.View;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
	/// <exclude />
	[DisplayName("Display")]
	[Managed]
	[Category("Vision Controls and Displays")]
	[DefaultComponentName("Display")]
	[TypeName("CjsDisplayInternal")]
	[Description(typeof(ControlResources), "CjsDisplayInternalProxy_Description")]
	public class CjsDisplayInternalProxy : CjsControlBaseProxy
	{
		/// <summary>
		/// Links this field to the Source property through the compiler-services attribute; the
		/// attributed fields below pair with their properties by name in the same way.
		/// </summary>
		[AccessedThroughProperty("Source")]
		private View source;

		[AccessedThroughProperty("EnableGraphics")]
		private bool enableGraphics;

		[AccessedThroughProperty("ProcessedImagesVisible")]
		private bool processedImagesVisible;

		[AccessedThroughProperty("ClickToEdit")]
		private bool clickToEdit;

		[AccessedThroughProperty("EnableZoomLabel")]
		private bool enableZoomLabel;

		/// <summary>
		/// Stored as a double, so the Equals check in ZoomLevel treats two NaN values as equal
		/// after boxing, and a second NaN write raises no change.
		/// </summary>
		[AccessedThroughProperty("ZoomLevel")]
		private double zoomLevel;

		/// <summary>
		/// Holds a CjsZoomType value as a plain int; no member here checks its range.
		/// </summary>
		[AccessedThroughProperty("ZoomType")]
		private int zoomType;

		[AccessedThroughProperty("ImageRotation")]
		private int imageRotation;

		[AccessedThroughProperty("BaseImageRotation")]
		private int baseImageRotation;

		[AccessedThroughProperty("SelectedGraphic")]
		private CjsDisplayDataCollection selectedGraphic;

		[AccessedThroughProperty("SelectedHandle")]
		private CjsDisplayDataCollection selectedHandle;

		[AccessedThroughProperty("IsEditingInProgress")]
		private bool isEditingInProgress;

		[AccessedThroughProperty("IsAnyGraphicsAtInvalidLocation")]
		private bool isAnyGraphicsAtInvalidLocation;

		/// <summary>
		/// Has no backing field: reads and writes go straight to base.Rotation, and this
		/// declaration adds the Saved and Bindable attributes. Its setter calls no NotifyChange of
		/// its own.
		/// </summary>
		[Saved]
		[Bindable]
		public double Rotation
		{
			get
			{
				return base.Rotation;
			}
			set
			{
				base.Rotation = value;
			}
		}

		[Editable(false)]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_Source_Category")]
		[DisplayName("Source")]
		[TypeEditor("webhmi_disabled")]
		[Saved]
		[Bindable]
		public View Source
		{
			get
			{
				return source;
			}
			set
			{
				// The static object.Equals is true when both are null, so clearing an already null
				// Source raises nothing. For two non-null views it uses View's Equals, which is
				// reference equality unless that type overrides it.
				if (!Equals(value, source))
				{
					source = value;
					NotifyChange("Source");
				}
			}
		}

		[Saved]
		[Editable(false)]
		[Bindable]
		[DisplayName("Enable Graphics")]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableGraphics_Category")]
		public bool EnableGraphics
		{
			get
			{
				return enableGraphics;
			}
			set
			{
				// The bool is boxed and compared by value, so a true-to-true write is skipped and
				// only a real flip reaches NotifyChange.
				if (!Equals(value, enableGraphics))
				{
					enableGraphics = value;
					NotifyChange("EnableGraphics");
				}
			}
		}

		[DisplayName("Processed Images Visible")]
		[Published(TagCreationOption.Source)]
		[Editable(false)]
		[Bindable]
		[Saved]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ProcessedImagesVisible_Category")]
		public bool ProcessedImagesVisible
		{
			get
			{
				return processedImagesVisible;
			}
			set
			{
				if (!Equals(value, processedImagesVisible))
				{
					processedImagesVisible = value;
					NotifyChange("ProcessedImagesVisible");
				}
			}
		}

		[Editable(false)]
		[DisplayName("Click to Edit")]
		[Saved]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ClickToEdit_Category")]
		[Bindable]
		public bool ClickToEdit
		{
			get
			{
				return clickToEdit;
			}
			set
			{
				if (!Equals(value, clickToEdit))
				{
					clickToEdit = value;
					NotifyChange("ClickToEdit");
				}
			}
		}

		[Bindable]
		[Editable(false)]
		[Saved]
		[DisplayName("Enable Zoom Label")]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableZoomLabel_Category")]
		public bool EnableZoomLabel
		{
			get
			{
				return enableZoomLabel;
			}
			set
			{
				if (!Equals(value, enableZoomLabel))
				{
					enableZoomLabel = value;
					NotifyChange("EnableZoomLabel");
				}
			}
		}

		[DisplayName("Zoom Level")]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomLevel_Category")]
		[TypeEditor("webhmi_disabled")]
		[Editable(false)]
		[Saved]
		[Bindable]
		[Published(TagCreationOption.Source)]
		public double ZoomLevel
		{
			get
			{
				return zoomLevel;
			}
			set
			{
				// Worked case: with zoomLevel at 1.5, writing 1.5 is skipped and writing 2.0
				// stores it and notifies "ZoomLevel". The comparison is exact, so 1.5 and
				// 1.5000001 count as a change.
				if (!Equals(value, zoomLevel))
				{
					zoomLevel = value;
					NotifyChange("ZoomLevel");
				}
			}
		}

		[Editable(false)]
		[Saved]
		[Bindable]
		[DisplayName("Zoom Type")]
		[TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsZoomType))]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomType_Category")]
		[Published(TagCreationOption.Source)]
		public int ZoomType
		{
			get
			{
				return zoomType;
			}
			// Any int is accepted, including values with no matching CjsZoomType member. The
			// filtered combo box editor limits designer choices, but a binding can still write
			// another value.
			set
			{
				if (!Equals(value, zoomType))
				{
					zoomType = value;
					NotifyChange("ZoomType");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ImageRotation_Category")]
		[Editable(false)]
		[DisplayName("Image Rotation")]
		[TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsViewRotationAngle))]
		[Bindable]
		[Saved]
		[Published(TagCreationOption.Source)]
		public int ImageRotation
		{
			get
			{
				return imageRotation;
			}
			// Stored as an int with the CjsViewRotationAngle enum as its editor list; like
			// ZoomType, the setter applies no range check.
			set
			{
				if (!Equals(value, imageRotation))
				{
					imageRotation = value;
					NotifyChange("ImageRotation");
				}
			}
		}

		/// <summary>
		/// Published with a source tag option and the extra "LegacyInSight" argument, unlike
		/// ImageRotation, which passes only the option. It is kept as its own field, separate from
		/// imageRotation.
		/// </summary>
		[Published(TagCreationOption.Source, "LegacyInSight")]
		[Saved]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_BaseImageRotation_Category")]
		[DisplayName("Base Image Rotation")]
		[Editable(false)]
		[Bindable]
		public int BaseImageRotation
		{
			get
			{
				return baseImageRotation;
			}
			set
			{
				if (!Equals(value, baseImageRotation))
				{
					baseImageRotation = value;
					NotifyChange("BaseImageRotation");
				}
			}
		}

		[Editable(false)]
		[Bindable]
		[TypeEditor("webhmi_disabled")]
		[Saved]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedGraphic_Category")]
		[Published(TagCreationOption.Source, "InSightControllerFunctions")]
		[DisplayName("Selected Graphic")]
		public CjsDisplayDataCollection SelectedGraphic
		{
			get
			{
				return selectedGraphic;
			}
			// The equality check uses CjsDisplayDataCollection's Equals. Unless that type
			// overrides it, a new collection with the same contents still counts as a change and
			// raises "SelectedGraphic".
			set
			{
				if (!Equals(value, selectedGraphic))
				{
					selectedGraphic = value;
					NotifyChange("SelectedGraphic");
				}
			}
		}

		[TypeEditor("webhmi_disabled")]
		[Saved]
		[Published(TagCreationOption.Source, "InSightControllerFunctions")]
		[Bindable]
		[DisplayName("Selected Handle")]
		[Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedHandle_Category")]
		[Editable(false)]
		public CjsDisplayDataCollection SelectedHandle
		{
			get
			{
				return selectedHandle;
			}
			set
			{
				if (!Equals(value, selectedHandle))
				{
					selectedHandle = value;
					NotifyChange("SelectedHandle");
				}
			}
		}

		/// <summary>
		/// Unlike the properties above, this one has no Bindable, Editable or DisplayName
		/// attribute. It is only saved and published with the "InSightControllerFunctions"
		/// argument.
		/// </summary>
		[Saved]
		[Published(TagCreationOption.Source, "InSightControllerFunctions")]
		public bool IsEditingInProgress
		{
			get
			{
				return isEditingInProgress;
			}
			set
			{
				if (!Equals(value, isEditingInProgress))
				{
					isEditingInProgress = value;
					NotifyChange("IsEditingInProgress");
				}
			}
		}

		/// <summary>
		/// Carries the same attributes as IsEditingInProgress and uses the same change-only notify
		/// rule.
		/// </summary>
		[Published(TagCreationOption.Source, "InSightControllerFunctions")]
		[Saved]
		public bool IsAnyGraphicsAtInvalidLocation
		{
			get
			{
				return isAnyGraphicsAtInvalidLocation;
			}
			set
			{
				if (!Equals(value, isAnyGraphicsAtInvalidLocation))
				{
					isAnyGraphicsAtInvalidLocation = value;
					NotifyChange("IsAnyGraphicsAtInvalidLocation");
				}
			}
		}

		/// <summary>
		/// Takes a string address whose editor is "EditGraphicInfo" and publishes it with the
		/// "InSightControllerFunctions" argument. Calling it changes no field or property of this
		/// class, including IsEditingInProgress.
		/// </summary>
		[Published("InSightControllerFunctions")]
		public void EditGraphic([TypeEditor("EditGraphicInfo")] string address)
		{
		}

		[Published("InSightControllerFunctions")]
		public void EndEditGraphic()
		{
		}

		[Published("InSightControllerFunctions")]
		public void CancelEditGraphic()
		{
		}

		/// <summary>
		/// Published without a group argument; a call leaves ImageRotation, BaseImageRotation and
		/// Rotation exactly as they were.
		/// </summary>
		[Published]
		public void Rotate90CW()
		{
		}

		[Published]
		public void Rotate90CCW()
		{
		}

		/// <summary>
		/// Leaves ZoomLevel and ZoomType unchanged, so a call raises no NotifyChange.
		/// </summary>
		[Published]
		public void ZoomIn()
		{
		}

		[Published]
		public void ZoomOut()
		{
		}

		[Published]
		public void ZoomToFit()
		{
		}

		[Published]
		public void ZoomToFill()
		{
		}

		[Published]
		public void ZoomToFixed()
		{
		}

		/// <summary>
		/// Takes two decimal values labelled X and Y for the caller and changes no state held by
		/// this class.
		/// </summary>
		[Published]
		public void Pan([DisplayName("X")] decimal x, [DisplayName("Y")] decimal y)
		{
		}

		/// <summary>
		/// Has the same X and Y decimal signature as Pan but is published under its own name, so
		/// callers choose between them by name alone.
		/// </summary>
		[Published]
		public void PanTo([DisplayName("X")] decimal x, [DisplayName("Y")] decimal y)
		{
		}
	}
}
