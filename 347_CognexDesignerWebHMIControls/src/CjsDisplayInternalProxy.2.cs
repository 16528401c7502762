/*
 * Declares a designer-side proxy for a display control as a set of saved, mostly bindable
 * properties, each backed by one private field, followed by a list of published operation methods.
 * The proxy's only state is its private fields. Every property except Rotation uses the same
 * setter: it compares the new value with the field using object.Equals, and only when they differ
 * does it store the value and call NotifyChange with the property's name. An assignment of an
 * equal value therefore stores nothing and raises nothing. Rotation keeps no field of its own and
 * hands reads and writes to the base class.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
	/// <summary>
	/// The Description attribute and most property Category attributes give a ControlResources type
	/// and a key string instead of literal text, so each key string has to stay in step with the
	/// matching resource entry.
	/// </summary>
	[Category("In-Sight"), DisplayName("Display"), TypeName("CjsDisplayInternal"), DefaultComponentName("Display")]
	[Managed]
	[Description(typeof(ControlResources), "CjsDisplayInternalProxy_Description")]
	public class CjsDisplayInternalProxy : CjsControlBaseProxy
	{
		/// <summary>
		/// None of these fields is set in this class other than by its property setters, so before
		/// any assignment they hold the language defaults: null for the references, false for the
		/// flags and 0 for the numbers. For example, ZoomLevel starts at 0.0 and ZoomType at 0.
		/// </summary>
		private View _Source;

		private bool _EnableGraphics;

		private bool _ClickToEdit;

		private bool _EnableZoomLabel;

		private double _ZoomLevel;

		private int _ZoomType;

		private int _ImageRotation;

		private int _BaseImageRotation;

		private CjsDisplayDataCollection _SelectedGraphic;

		private CjsDisplayDataCollection _SelectedHandle;

		private bool _IsEditingInProgress;

		private bool _IsAnyGraphicsAtInvalidLocation;

		/// <summary>
		/// The constructor body is empty, so a new proxy starts with every field at its default
		/// value until setters run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CjsDisplayInternalProxy()
		{
		}

		/// <summary>
		/// Declares Rotation here with Saved and Bindable attributes but stores nothing locally.
		/// </summary>
		[Saved, Bindable]
		public double Rotation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Rotation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The value goes straight to the base property, with no equality check or
				// NotifyChange call in this class.
				base.Rotation = value;
			}
		}

		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_Source_Category")]
		[DisplayName("Source"), Saved, Bindable, TypeEditor("webhmi_disabled", new object[0])]
		public View Source
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Source;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// For reference types, object.Equals returns true when both sides are null, false
				// when only one is, and otherwise defers to the value's own Equals override. Going
				// from null to a View raises a notification, but assigning null again does not.
				if (!object.Equals(value, this._Source))
				{
					this._Source = value;
					// The property name is passed as a string literal rather than with nameof, so
					// renaming the property without also changing this literal sends the
					// notification under the old name.
					NotifyChange("Source");
				}
			}
		}

		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableGraphics_Category")]
		[DisplayName("Enable Graphics"), Saved, Bindable]
		public bool EnableGraphics
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._EnableGraphics;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this._EnableGraphics))
				{
					this._EnableGraphics = value;
					NotifyChange("EnableGraphics");
				}
			}
		}

		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ClickToEdit_Category")]
		[DisplayName("Click to Edit"), Saved, Bindable]
		public bool ClickToEdit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ClickToEdit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this._ClickToEdit))
				{
					this._ClickToEdit = value;
					NotifyChange("ClickToEdit");
				}
			}
		}

		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableZoomLabel_Category")]
		[DisplayName("Enable Zoom Label"), Saved, Bindable]
		public bool EnableZoomLabel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._EnableZoomLabel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this._EnableZoomLabel))
				{
					this._EnableZoomLabel = value;
					NotifyChange("EnableZoomLabel");
				}
			}
		}

		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomLevel_Category")]
		[DisplayName("Zoom Level"), Published(TagCreationOption.Disabled, new string[0]), Saved, Bindable, TypeEditor("webhmi_disabled", new object[0])]
		public double ZoomLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ZoomLevel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Because the double is boxed, this comparison uses double.Equals, which treats
				// NaN as equal to NaN and 0.0 as equal to -0.0. Assigning NaN twice, or -0.0 after
				// 0.0, therefore raises no second notification, which a plain == test would handle
				// differently.
				if (!object.Equals(value, this._ZoomLevel))
				{
					this._ZoomLevel = value;
					NotifyChange("ZoomLevel");
				}
			}
		}

		/// <summary>
		/// The editor is given EnumProvider and the CjsZoomType type, but the property stores a
		/// plain int.
		/// </summary>
		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomType_Category")]
		[DisplayName("Zoom Type"), Published(TagCreationOption.Disabled, new string[0]), Saved, Bindable, TypeEditor("webhmi_filteredcomboboxeditor", new object[]
		{
			typeof(EnumProvider),
			typeof(CjsZoomType)
		})]
		public int ZoomType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ZoomType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The setter does no range check, so any int is stored and announced, including
				// values outside the enum that the editor offers.
				if (!object.Equals(value, this._ZoomType))
				{
					this._ZoomType = value;
					NotifyChange("ZoomType");
				}
			}
		}

		/// <summary>
		/// Like ZoomType, this int is edited through the enum provider with CjsViewRotationAngle,
		/// and its setter accepts any value unchecked.
		/// </summary>
		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ImageRotation_Category")]
		[DisplayName("Image Rotation"), Published(TagCreationOption.Disabled, new string[0]), Saved, Bindable, TypeEditor("webhmi_filteredcomboboxeditor", new object[]
		{
			typeof(EnumProvider),
			typeof(CjsViewRotationAngle)
		})]
		public int ImageRotation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ImageRotation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this._ImageRotation))
				{
					this._ImageRotation = value;
					NotifyChange("ImageRotation");
				}
			}
		}

		/// <summary>
		/// This is the only property whose Editable and Published attributes carry the
		/// "LegacyInSight" string, and it declares no TypeEditor.
		/// </summary>
		[Editable(Editable.Never, new string[]
		{
			"LegacyInSight"
		}), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_BaseImageRotation_Category")]
		[DisplayName("Base Image Rotation"), Published(TagCreationOption.Disabled, new string[]
		{
			"LegacyInSight"
		}), Saved, Bindable]
		public int BaseImageRotation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._BaseImageRotation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this._BaseImageRotation))
				{
					this._BaseImageRotation = value;
					NotifyChange("BaseImageRotation");
				}
			}
		}

		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedGraphic_Category")]
		[DisplayName("Selected Graphic"), Published(TagCreationOption.Disabled, new string[0]), Saved, Bindable, TypeEditor("webhmi_disabled", new object[0])]
		public CjsDisplayDataCollection SelectedGraphic
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._SelectedGraphic;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// If the same collection instance has been changed in place, reassigning it
				// compares equal to itself and raises nothing. Only a different instance that is
				// not equal under the collection's Equals triggers NotifyChange.
				if (!object.Equals(value, this._SelectedGraphic))
				{
					this._SelectedGraphic = value;
					NotifyChange("SelectedGraphic");
				}
			}
		}

		[Editable(Editable.Never), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedHandle_Category")]
		[DisplayName("Selected Handle"), Published(TagCreationOption.Disabled, new string[0]), Saved, Bindable, TypeEditor("webhmi_disabled", new object[0])]
		public CjsDisplayDataCollection SelectedHandle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._SelectedHandle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Same rule as SelectedGraphic: a notification comes only from a non-equal
				// collection, not from changes made inside the current one.
				if (!object.Equals(value, this._SelectedHandle))
				{
					this._SelectedHandle = value;
					NotifyChange("SelectedHandle");
				}
			}
		}

		/// <summary>
		/// Unlike the properties above, this one and IsAnyGraphicsAtInvalidLocation carry only
		/// Published and Saved. They have no Bindable, DisplayName, Category or TypeEditor
		/// attributes.
		/// </summary>
		[Published(TagCreationOption.Disabled, new string[0]), Saved]
		public bool IsEditingInProgress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._IsEditingInProgress;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.Equals(value, this._IsEditingInProgress))
				{
					this._IsEditingInProgress = value;
					NotifyChange("IsEditingInProgress");
				}
			}
		}

		[Published(TagCreationOption.Disabled, new string[0]), Saved]
		public bool IsAnyGraphicsAtInvalidLocation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._IsAnyGraphicsAtInvalidLocation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The bool is boxed and compared by value, so repeated writes of the same flag are
				// ignored.
				if (!object.Equals(value, this._IsAnyGraphicsAtInvalidLocation))
				{
					this._IsAnyGraphicsAtInvalidLocation = value;
					NotifyChange("IsAnyGraphicsAtInvalidLocation");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void EditGraphic([TypeEditor("EditGraphicInfo", new object[0])] EditGraphicInfo address)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void EndEditGraphic()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void CancelEditGraphic()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void Rotate90CW()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void Rotate90CCW()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void ZoomIn()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void ZoomOut()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void ZoomToFit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void ZoomToFill()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void ZoomToFixed()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void Pan(decimal x, decimal y)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Published]
		public void PanTo(decimal x, decimal y)
		{
		}
	}
}
