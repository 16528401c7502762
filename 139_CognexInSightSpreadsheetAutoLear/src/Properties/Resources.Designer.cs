namespace Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.InSight.Spreadsheet.AutoLearn.WPF.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string UntrainedImagesAlertEzb
        {
            get { return ResourceManager.GetString("UntrainedImagesAlertEzb", resourceCulture); }
        }

        public static string UntrainedImagesAlertSs
        {
            get { return ResourceManager.GetString("UntrainedImagesAlertSs", resourceCulture); }
        }

        public static string ImageFiles
        {
            get { return ResourceManager.GetString("ImageFiles", resourceCulture); }
        }

        public static string ImageFileExtensions
        {
            get { return ResourceManager.GetString("ImageFileExtensions", resourceCulture); }
        }

        public static string BitmapFiles
        {
            get { return ResourceManager.GetString("BitmapFiles", resourceCulture); }
        }

        public static string BitmapFileExtensions
        {
            get { return ResourceManager.GetString("BitmapFileExtensions", resourceCulture); }
        }

        public static string JpegFiles
        {
            get { return ResourceManager.GetString("JpegFiles", resourceCulture); }
        }

        public static string JpegFileExtensions
        {
            get { return ResourceManager.GetString("JpegFileExtensions", resourceCulture); }
        }

        public static string ImportFailedMessage
        {
            get { return ResourceManager.GetString("ImportFailedMessage", resourceCulture); }
        }

        public static string ImportFailedCaption
        {
            get { return ResourceManager.GetString("ImportFailedCaption", resourceCulture); }
        }
    }
}
