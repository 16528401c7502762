namespace Cognex.Designer.HMI.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute(), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Cognex.Designer.HMI.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        /// <summary>
        ///   Looks up a localized string similar to Horizontal Alignment.
        /// </summary>
        public static string AlignmentX => ResourceManager.GetString("AlignmentX", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Vertical Alignment.
        /// </summary>
        public static string AlignmentY => ResourceManager.GetString("AlignmentY", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Appearance.
        /// </summary>
        public static string Appearance => ResourceManager.GetString("Appearance", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Background.
        /// </summary>
        public static string Background => ResourceManager.GetString("Background", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Behavior.
        /// </summary>
        public static string Behavior => ResourceManager.GetString("Behavior", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Blink Mode.
        /// </summary>
        public static string BlinkMode => ResourceManager.GetString("BlinkMode", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Blur.
        /// </summary>
        public static string Blur => ResourceManager.GetString("Blur", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Blur Radius.
        /// </summary>
        public static string BlurRadius => ResourceManager.GetString("BlurRadius", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Called when mouse button is pressed.
        /// </summary>
        public static string CalledWhenMouseButtonIsPressed => ResourceManager.GetString("CalledWhenMouseButtonIsPressed", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Called when mouse button is released.
        /// </summary>
        public static string CalledWhenMouseButtonIsReleased => ResourceManager.GetString("CalledWhenMouseButtonIsReleased", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Called when mouse enters the object.
        /// </summary>
        public static string CalledWhenMouseEntersTheObject => ResourceManager.GetString("CalledWhenMouseEntersTheObject", resourceCulture);

        public static string CalledWhenMouseIsMoved => ResourceManager.GetString("CalledWhenMouseIsMoved", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Called when mouse leaves the object.
        /// </summary>
        public static string CalledWhenMouseLeavesTheObject => ResourceManager.GetString("CalledWhenMouseLeavesTheObject", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Click Enabled.
        /// </summary>
        public static string ClickEnabled => ResourceManager.GetString("ClickEnabled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Color.
        /// </summary>
        public static string Color => ResourceManager.GetString("Color", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string Default => ResourceManager.GetString("Default", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Drop Shadow.
        /// </summary>
        public static string DropShadow => ResourceManager.GetString("DropShadow", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Effect.
        /// </summary>
        public static string Effect => ResourceManager.GetString("Effect", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        public static string Enabled => ResourceManager.GetString("Enabled", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to End Color.
        /// </summary>
        public static string EndColor => ResourceManager.GetString("EndColor", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to End Offset.
        /// </summary>
        public static string EndOffset => ResourceManager.GetString("EndOffset", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Enter Number.
        /// </summary>
        public static string EnterNumber => ResourceManager.GetString("EnterNumber", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Enter number between 0 and 1.
        /// </summary>
        public static string EnterNumber01 => ResourceManager.GetString("EnterNumber01", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string Height => ResourceManager.GetString("Height", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Image Brush.
        /// </summary>
        public static string ImageBrush => ResourceManager.GetString("ImageBrush", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to ImageSource.
        /// </summary>
        public static string ImageSource => ResourceManager.GetString("ImageSource", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Keyboard.
        /// </summary>
        public static string Keyboard => ResourceManager.GetString("Keyboard", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Linear Gradient Brush.
        /// </summary>
        public static string LinearGradientBrush => ResourceManager.GetString("LinearGradientBrush", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Display object from another HMI.
        /// </summary>
        public static string MultiProcessViewer => ResourceManager.GetString("MultiProcessViewer", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Opacity.
        /// </summary>
        public static string Opacity => ResourceManager.GetString("Opacity", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Page.
        /// </summary>
        public static string Page => ResourceManager.GetString("Page", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Pages.
        /// </summary>
        public static string Pages => ResourceManager.GetString("Pages", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Radial Gradient Brush.
        /// </summary>
        public static string RadialGradientBrush => ResourceManager.GetString("RadialGradientBrush", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Radius X.
        /// </summary>
        public static string RadiusX => ResourceManager.GetString("RadiusX", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Radius Y.
        /// </summary>
        public static string RadiusY => ResourceManager.GetString("RadiusY", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Rotation.
        /// </summary>
        public static string Rotation => ResourceManager.GetString("Rotation", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Shadow Color.
        /// </summary>
        public static string ShadowColor => ResourceManager.GetString("ShadowColor", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Shadow Depth.
        /// </summary>
        public static string ShadowDepth => ResourceManager.GetString("ShadowDepth", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Shadow Direction.
        /// </summary>
        public static string ShadowDirection => ResourceManager.GetString("ShadowDirection", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Solid Color Brush.
        /// </summary>
        public static string SolidColorBrush => ResourceManager.GetString("SolidColorBrush", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Spread Method.
        /// </summary>
        public static string SpreadMethod => ResourceManager.GetString("SpreadMethod", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Start Color.
        /// </summary>
        public static string StartColor => ResourceManager.GetString("StartColor", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Start Offset.
        /// </summary>
        public static string StartOffset => ResourceManager.GetString("StartOffset", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stretch.
        /// </summary>
        public static string Stretch => ResourceManager.GetString("Stretch", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Tile Mode.
        /// </summary>
        public static string TileMode => ResourceManager.GetString("TileMode", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Tool Tips.
        /// </summary>
        public static string ToolTip => ResourceManager.GetString("ToolTip", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Visible.
        /// </summary>
        public static string Visible => ResourceManager.GetString("Visible", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string Width => ResourceManager.GetString("Width", resourceCulture);

        public static string SubstitutionMatchesUNDtag => ResourceManager.GetString("SubstitutionMatchesUNDtag", resourceCulture);

        public static string SubstitutionMatchesExistedObjectReference => ResourceManager.GetString("SubstitutionMatchesExistedObjectReference", resourceCulture);
    }
}
