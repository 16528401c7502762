using System.ComponentModel;
using System.Globalization;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Displays a labeled property.
	/// </summary>
	public class TelvarenUIPropertyView : TelvarenUIContentElement
	{
		private static TelvarenPropertyDescriptorCollection __properties;
		/// <summary>
		/// The defaults here must match the initial values given to the matching editable values
		/// below.
		/// </summary>
		private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]
		{
			new TelvarenPropertyDescriptor<TelvarenUIPropertyView, string>(
				"Caption", obj => obj.CaptionProperty, null),
			new TelvarenPropertyDescriptor<TelvarenUIPropertyView, float>(
				"CaptionWidth", obj => obj.CaptionWidthProperty, DefaultCaptionWidth),
			new TelvarenPropertyDescriptor<TelvarenUIPropertyView, string>(
				"InternalCaption", obj => obj.InternalCaptionProperty, null),
			new TelvarenPropertyDescriptor<TelvarenUIPropertyView, bool>(
				"IsReadOnly", obj => obj.IsReadOnlyProperty, false),
			new TelvarenPropertyDescriptor<TelvarenUIPropertyView, TelvarenColor>(
				"Foreground2", obj => obj.Foreground2Property, TelvarenColors.Empty),
			new TelvarenPropertyDescriptor<TelvarenUIPropertyView, TelvarenColor>(
				"Background2", obj => obj.Background2Property, TelvarenColors.Empty)
		};

		//
		// "Caption" is the caption displayed on the client to the left of the property value.
		//
		internal readonly TelvarenEditableValue<string> CaptionProperty = new TelvarenEditableValue<string>(
			"Caption", null, value => TelvarenConvert.ToString(value, CultureInfo.InvariantCulture), null);

		//
		// "CaptionWidth" is the width of the caption, in percent of the width of this element.
		//
		internal readonly TelvarenDynamicValue<float> CaptionWidthProperty = new TelvarenDynamicValue<float>(
			"CaptionWidth", DefaultCaptionWidth, value => TelvarenConvert.ToSingle(value, CultureInfo.InvariantCulture), delegate(float value) { return (value >= 0.0f) && (value <= 100.0f); });

		//
		// "InternalCaption" is the name ("label") of the property to display.
		//
		internal readonly TelvarenEditableValue<string> InternalCaptionProperty = new TelvarenEditableValue<string>("InternalCaption", null, value => TelvarenConvert.ToString(value, CultureInfo.InvariantCulture), null);

		//
		// "IsReadOnly" indicates that the property cannot be updated by the client.
		//
		internal readonly TelvarenEditableValue<bool> IsReadOnlyProperty = new TelvarenEditableValue<bool>(
			"IsReadOnly", false, value => TelvarenConvert.ToBoolean(value, CultureInfo.InvariantCulture), null);

		/// <summary>
		/// Both colors default to TelvarenColors.Empty.
		/// </summary>
		internal readonly TelvarenEditableValue<TelvarenColor> Foreground2Property = new TelvarenEditableValue<TelvarenColor>(
			"Foreground2", TelvarenColors.Empty, value => TelvarenConvert.ToTelvarenColor(value), null);
		internal readonly TelvarenEditableValue<TelvarenColor> Background2Property = new TelvarenEditableValue<TelvarenColor>(
			"Background2", TelvarenColors.Empty, value => TelvarenConvert.ToTelvarenColor(value), null);

		/// <summary>
		/// Constructs a new property view.
		/// </summary>
		public TelvarenUIPropertyView()
		{
		}

		/// <summary>
		/// Constructs a new property view.
		/// </summary>
		/// <param name="caption">Caption</param>
		/// <param name="internalCaption">Internal caption</param>
		/// <param name="contentBindingPath">Content binding path</param>
		/// <param name="isReadOnly">Read-only</param>
		public TelvarenUIPropertyView(string caption, string internalCaption, string contentBindingPath, bool isReadOnly)
		{
			Caption = caption;
			InternalCaption = internalCaption;
			IsReadOnly = isReadOnly;

			// A null path adds no "Content" binding, so the view has nothing bound to show.
			if (contentBindingPath != null)
				Bindings.Add("Content", new TelvarenUIBinding(contentBindingPath));
		}

		/// <summary>
		/// Gets the properties of an object of this type, possibly with a given set of attributes.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.ComponentModel.PropertyDescriptorCollection"/> containing the properties.
		/// </returns>
		public override PropertyDescriptorCollection GetProperties()
		{
			// Lazy and unlocked, like other elements; a duplicate build under a race is harmless.
			if (__properties == null)
				__properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
			return __properties;
		}

		internal override ITelvarenView InternalCreateView()
		{
			return new TelvarenPropertyView(this);
		}

		/// <summary>
		/// Unlike "Label" or "Image", this element name carries the "telvaren:" prefix.
		/// </summary>
		internal override string ElementName { get { return "telvaren:PropertyView"; } }
		
		/// <summary>
		/// Default width of the caption, in percent of the width of this element.
		/// </summary>
		public const float DefaultCaptionWidth = 50.0f;

		/// <summary>
		/// Gets or sets the caption displayed on the client to the left of the property value.
		/// </summary>
		public string Caption
		{
			get { return CaptionProperty.Value; }
			set { CaptionProperty.Value = value; }
		}

		/// <summary>
		/// Gets or sets the name ("label") of the property to display.
		/// </summary>
		public string InternalCaption
		{
			get { return InternalCaptionProperty.Value; }
			set { InternalCaptionProperty.Value = value; }
		}

		/// <summary>
		/// Gets or sets the caption width, in percent of the width of this element.
		/// </summary>
		public float CaptionWidth
		{
			get { return CaptionWidthProperty.Value; }
			// CaptionWidthProperty only accepts values from 0 to 100, inclusive.
			set { CaptionWidthProperty.Value = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the property is read-only for the client.
		/// </summary>
		public bool IsReadOnly
		{
			get { return IsReadOnlyProperty.Value; }
			set { IsReadOnlyProperty.Value = value; }
		}

		/// <summary>
		/// Gets or sets the secondary foreground color, for handling multiple states
		/// of the displayed value.
		/// </summary>
		[Browsable(false)]
		public TelvarenColor Foreground2
		{
			get { return Foreground2Property.Value; }
			set { Foreground2Property.Value = value; }
		}

		/// <summary>
		/// Gets or sets the secondary background color, for handling multiple states
		/// of the displayed value.
		/// </summary>
		[Browsable(false)]
		public TelvarenColor Background2
		{
			get { return Background2Property.Value; }
			set { Background2Property.Value = value; }
		}
	}
}
