/*
 * Image container element with three editable values: Source, and ShowImage and Annotate, which
 * both default to true. GetProperties merges their descriptors once into a collection shared by
 * all instances. InternalCreateView builds a TelvarenImageView from the element, with graphics
 * display switched on and the current ShowImage and Annotate values.
 */
using Cognex.Telvaren.Data.Implementation;
using System.ComponentModel;
using System.Globalization;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenUIImage : TelvarenUIContainer
    {
        /// <summary>
        /// The value's own name is "Image", while the descriptor below exposes it as "Source".
        /// </summary>
        private readonly TelvarenEditableValue<object> SourceProperty = new TelvarenEditableValue<object>(
			"Image" /* Not Localizable */, null, null, null);

        /// <summary>
        /// Starts as true, and incoming values are converted to bool with the invariant culture, so
        /// the result does not depend on the machine's locale.
        /// </summary>
        private readonly TelvarenEditableValue<bool> ShowImageProperty = new TelvarenEditableValue<bool>(
            "ShowImage" /* Not Localizable */, true,
            delegate (object val) { return TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture); }, null);

        private readonly TelvarenEditableValue<bool> AnnotateProperty = new TelvarenEditableValue<bool>(
            "Annotate" /* Not Localizable */, true,
            delegate (object val) { return TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture); }, null);

        public TelvarenUIImage() { }

        #region TelvarenObject member overrides

        private static TelvarenPropertyDescriptorCollection __properties;

        /// <summary>
        /// The defaults given here, null, true and true, match the field defaults above and have to
        /// be kept in step with them.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[] {
            new TelvarenPropertyDescriptor<TelvarenUIImage, object>("Source", delegate (TelvarenUIImage obj) { return obj.SourceProperty; }, null),
            new TelvarenPropertyDescriptor<TelvarenUIImage, bool>("ShowImage", 
                    delegate (TelvarenUIImage obj) { return obj.ShowImageProperty; }, true),
            new TelvarenPropertyDescriptor<TelvarenUIImage, bool>("Annotate",
                    delegate (TelvarenUIImage obj) { return obj.AnnotateProperty; }, true),
        };

        /// <summary>
        /// Built on first call from the base properties plus the three descriptors above, then
        /// reused by every later call on any instance.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            return __properties;
        }

        #endregion

        /// <summary>
        /// The view is created from the element's current ShowImage and Annotate values, with
        /// ShowGraphics forced to true whatever the element says.
        /// </summary>
        internal override ITelvarenView InternalCreateView()
        {
            ITelvarenView newView = new TelvarenImageView(this)
            {
                ShowGraphicsProperty = { Value = true },
                ShowImage = ShowImage,
                Annotate = Annotate
            };
            return newView;
        }

        internal override string ElementName
        {
            get { return "Image"; }
        }

        [Description("True to show the image, or false to show only graphics contained within the image.")]
        public bool ShowImage
        {
            get { return ShowImageProperty.Value; }
            set { ShowImageProperty.Value = value; }
        }

        [Description("True to allow container to annotate the image, false to skip image annotation.")]
        public bool Annotate
        {
            get { return AnnotateProperty.Value; }
            set { AnnotateProperty.Value = value; }
        }

        [Description("The source of the image to display.")]
        public object Source
        {
            get { return SourceProperty.Value; }
            set { SourceProperty.Value = value; }
        }
    }
}
