/*
 * Defines a captioned property element with caption, caption width, internal caption, read-only
 * flag and two extra colors, each held as a typed value with a converter. The descriptor table
 * publishes these under the same names and defaults, and GetProperties merges the table once into
 * a collection shared by all instances. The public properties read and write straight through to
 * those values. InternalCreateView wraps the element in a TelvarenPropertyView. The four-argument
 * constructor sets the caption, internal caption and read-only flag, and binds Content to a path
 * when one is given.
 */
using System.ComponentModel;
using System.Globalization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenUIPropertyView : TelvarenUIContentElement
    {
        /// <summary>
        /// Used both as the CaptionWidth field default and as the descriptor default below, which
        /// keeps the two in agreement.
        /// </summary>
        public const float DefaultCaptionWidth = 50f;

        internal readonly TelvarenEditableValue<string> CaptionProperty =
            new TelvarenEditableValue<string>(
                "Caption" /* Not Localizable */, null,
                delegate(object val) { return TelvarenConvert.ToString(val, CultureInfo.InvariantCulture); },
                null);

        /// <summary>
        /// The last delegate checks that a width lies between 0 and 100 inclusive. The default of
        /// 50 passes, and a value such as 120 fails the check.
        /// </summary>
        internal readonly TelvarenDynamicValue<float> CaptionWidthProperty =
            new TelvarenDynamicValue<float>(
                "CaptionWidth" /* Not Localizable */, DefaultCaptionWidth,
                delegate(object val) { return TelvarenConvert.ToSingle(val, CultureInfo.InvariantCulture); },
                delegate(float val) { return 0f <= val && val <= 100f; });
            
        /// <summary>
        /// Defaults to null, with incoming values converted to strings using the invariant culture,
        /// the same as Caption.
        /// </summary>
        internal readonly TelvarenEditableValue<string> InternalCaptionProperty = new TelvarenEditableValue<string>(
            "InternalCaption" /* Not Localizable */, null,
            delegate (object val) { return TelvarenConvert.ToString(val, CultureInfo.InvariantCulture); },
            null);

        /// <summary>
        /// Defaults to false, and incoming values are converted to bool with the invariant culture.
        /// </summary>
        internal readonly TelvarenEditableValue<bool> IsReadOnlyProperty = new TelvarenEditableValue<bool>(
            "IsReadOnly" /* Not Localizable */, false,
            delegate(object val) { return TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture); },
            null);

        /// <summary>
        /// Foreground2 and Background2 default to TelvarenColors.Empty and are hidden from property
        /// browsers.
        /// </summary>
        internal readonly TelvarenEditableValue<TelvarenColor> Foreground2Property = new TelvarenEditableValue<TelvarenColor>(
            "Foreground2" /* Not Localizable */, TelvarenColors.Empty,
            delegate(object val) { return TelvarenConvert.ToTelvarenColor(val); }, null);

        internal readonly TelvarenEditableValue<TelvarenColor> Background2Property = new TelvarenEditableValue<TelvarenColor>(
            "Background2" /* Not Localizable */, TelvarenColors.Empty,
            delegate(object val) { return TelvarenConvert.ToTelvarenColor(val); }, null);

        #region TelvarenObject member overrides

        private static TelvarenPropertyDescriptorCollection __properties;

        /// <summary>
        /// Each default here repeats the matching field default, so a changed default must be
        /// updated in both places.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[] {
            new TelvarenPropertyDescriptor<TelvarenUIPropertyView, string>(
                    "Caption",
                    delegate(TelvarenUIPropertyView obj) { return obj.CaptionProperty; },
                    null),
            new TelvarenPropertyDescriptor<TelvarenUIPropertyView, float>(
                    "CaptionWidth",
                    delegate(TelvarenUIPropertyView obj) { return obj.CaptionWidthProperty; },
                    DefaultCaptionWidth),
            new TelvarenPropertyDescriptor<TelvarenUIPropertyView, string>(
                    "InternalCaption",
                    delegate(TelvarenUIPropertyView obj) { return obj.InternalCaptionProperty; },
                    null),
            new TelvarenPropertyDescriptor<TelvarenUIPropertyView, bool>(
                    "IsReadOnly",
                    delegate(TelvarenUIPropertyView obj) { return obj.IsReadOnlyProperty; },
                    false),
            new TelvarenPropertyDescriptor<TelvarenUIPropertyView, TelvarenColor>(
                    "Foreground2",
                    delegate(TelvarenUIPropertyView obj) { return obj.Foreground2Property; },
                    TelvarenColors.Empty),
            new TelvarenPropertyDescriptor<TelvarenUIPropertyView, TelvarenColor>(
                    "Background2",
                    delegate(TelvarenUIPropertyView obj) { return obj.Background2Property; },
                    TelvarenColors.Empty),
        };

        #endregion

        #region Property Safe Accessors

        public string Caption
        {
            get { return CaptionProperty.Value; }
            set { CaptionProperty.Value = value; }
        }

        public string InternalCaption
        {
            get { return InternalCaptionProperty.Value; }
            set { InternalCaptionProperty.Value = value; }
        }

        public float CaptionWidth
        {
            get { return CaptionWidthProperty.Value; }
            set { CaptionWidthProperty.Value = value; }
        }

        public bool IsReadOnly
        {
            get { return IsReadOnlyProperty.Value; }
            set { IsReadOnlyProperty.Value = value; }
        }

        [Browsable(false)]
        public TelvarenColor Foreground2
        {
            get { return Foreground2Property.Value; }
            set { Foreground2Property.Value = value; }
        }

        [Browsable(false)]
        public TelvarenColor Background2
        {
            get { return Background2Property.Value; }
            set { Background2Property.Value = value; }
        }

        #endregion

        public TelvarenUIPropertyView() { }

        /// <summary>
        /// CaptionWidth keeps its default of 50. A null contentBindingPath leaves Content without a
        /// binding. Otherwise "Content" is bound to a new TelvarenUIBinding for that path.
        /// </summary>
        public TelvarenUIPropertyView(
            string caption, string internalCaption, string contentBindingPath, bool isReadOnly)
        {
            Caption = caption;
            InternalCaption = internalCaption;
            IsReadOnly = isReadOnly;

            if (contentBindingPath != null)
                Bindings.Add("Content", new TelvarenUIBinding(contentBindingPath));
        }

        /// <summary>
        /// Built on first call from the base properties plus the six descriptors above, and then
        /// shared by every instance.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            return __properties;
        }

        internal override ITelvarenView InternalCreateView()
        {
            return new TelvarenPropertyView(this);
        }

        internal override string ElementName
        {
            get
            {
                return "telvaren:PropertyView";
            }
        }
    }
}
