/*
 * Declares an image element that exposes Source and ShowImage as editable values and adds them as
 * property descriptors merged with the base container's. It builds a TelvarenImageView that always
 * shows graphics and copies the current ShowImage setting. The subsystem number passed to the view
 * is parsed from the "Source" binding path, after a "::" separator.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Displays an image.
	/// </summary>
	public class TelvarenUIImage : TelvarenUIContainer
	{
		private static TelvarenPropertyDescriptorCollection __properties;

		/// <summary>
		/// Gets the properties of an object of this type, possibly with a given set of attributes.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties()
		{
			// The merged collection is built on the first call and cached in a static field, so
			// every instance of this type gets the same collection afterwards.
			if (__properties == null)
				__properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
			return __properties;
		}

		internal override ITelvarenView InternalCreateView()
		{
			// ShowImage is read once here, so the view receives the value current when it is
			// created.
			return new TelvarenImageView(this, GetSubsystem())
			{
				ShowGraphicsProperty = { Value = true }, 
				ShowImage = ShowImage
			};
		}

		internal override string ElementName
		{
			get { return "Image"; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the image itself should be displayed.
		/// </summary>
		[Description("True to show the image, or false to show only graphics contained within the image.")]
		public bool ShowImage
		{
			get { return ShowImageProperty.Value; }
			set { ShowImageProperty.Value = value; }
		}

		/// <summary>
		/// Gets or sets the source image to display.
		/// </summary>
		[Description("The source of the image to display.")]
		public object Source
		{
			get { return SourceProperty.Value; }
			set { SourceProperty.Value = value; }
		}

		private int GetSubsystem()
		{
			if (!Bindings.ContainsKey("Source"))
				return 0;

			string path = Bindings["Source"].Path;

			// Example: a Source path "Camera::2" yields 2. No binding, or no "::", yields 0. Only
			// the first "::" counts, and int.Parse throws if the text after it is not an integer,
			// as in "Camera::x" or "a::b::1".
			if (path.Contains("::"))
			{
				int index = path.IndexOf("::", StringComparison.Ordinal);
				return int.Parse(path.Substring(index + 2));
			}

			return 0;
		}

		private readonly TelvarenEditableValue<object> SourceProperty = new TelvarenEditableValue<object>(
			"Image", null, null, null);
		/// <summary>
		/// ShowImage defaults to true, and assigned values are converted with the invariant
		/// culture.
		/// </summary>
		private readonly TelvarenEditableValue<bool> ShowImageProperty = new TelvarenEditableValue<bool>(
			"ShowImage", true, value => TelvarenConvert.ToBoolean(value, CultureInfo.InvariantCulture), null);

		private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors =
			new TelvarenPropertyDescriptor[]
			{
				new TelvarenPropertyDescriptor<TelvarenUIImage, object>(
					"Source", obj => obj.SourceProperty, null),
				new TelvarenPropertyDescriptor<TelvarenUIImage, bool>(
					"ShowImage", obj => obj.ShowImageProperty, true)
			};
	}
}
