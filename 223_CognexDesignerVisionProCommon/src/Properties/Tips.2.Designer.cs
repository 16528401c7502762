namespace Cognex.Designer.VisionPro.Common.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Tips
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Tips()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.VisionPro.Common.Properties.Tips", typeof(Tips).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Tip10MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip10MaxVersion", resourceCulture);
            }
        }

        internal static string Tip10MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip10MinVersion", resourceCulture);
            }
        }

        internal static string Tip10Text
        {
            get
            {
                return ResourceManager.GetString("Tip10Text", resourceCulture);
            }
        }

        internal static string Tip10Url
        {
            get
            {
                return ResourceManager.GetString("Tip10Url", resourceCulture);
            }
        }

        internal static string Tip11MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip11MaxVersion", resourceCulture);
            }
        }

        internal static string Tip11MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip11MinVersion", resourceCulture);
            }
        }

        internal static string Tip11Text
        {
            get
            {
                return ResourceManager.GetString("Tip11Text", resourceCulture);
            }
        }

        internal static string Tip11Url
        {
            get
            {
                return ResourceManager.GetString("Tip11Url", resourceCulture);
            }
        }

        internal static string Tip12MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip12MaxVersion", resourceCulture);
            }
        }

        internal static string Tip12MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip12MinVersion", resourceCulture);
            }
        }

        internal static string Tip12Text
        {
            get
            {
                return ResourceManager.GetString("Tip12Text", resourceCulture);
            }
        }

        internal static string Tip12Url
        {
            get
            {
                return ResourceManager.GetString("Tip12Url", resourceCulture);
            }
        }

        internal static string Tip13MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip13MaxVersion", resourceCulture);
            }
        }

        internal static string Tip13MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip13MinVersion", resourceCulture);
            }
        }

        internal static string Tip13Text
        {
            get
            {
                return ResourceManager.GetString("Tip13Text", resourceCulture);
            }
        }

        internal static string Tip13Url
        {
            get
            {
                return ResourceManager.GetString("Tip13Url", resourceCulture);
            }
        }

        internal static string Tip14MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip14MaxVersion", resourceCulture);
            }
        }

        internal static string Tip14MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip14MinVersion", resourceCulture);
            }
        }

        internal static string Tip14Text
        {
            get
            {
                return ResourceManager.GetString("Tip14Text", resourceCulture);
            }
        }

        internal static string Tip14Url
        {
            get
            {
                return ResourceManager.GetString("Tip14Url", resourceCulture);
            }
        }

        internal static string Tip15MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip15MaxVersion", resourceCulture);
            }
        }

        internal static string Tip15MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip15MinVersion", resourceCulture);
            }
        }

        internal static string Tip15Text
        {
            get
            {
                return ResourceManager.GetString("Tip15Text", resourceCulture);
            }
        }

        internal static string Tip15Url
        {
            get
            {
                return ResourceManager.GetString("Tip15Url", resourceCulture);
            }
        }

        internal static string Tip16MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip16MaxVersion", resourceCulture);
            }
        }

        internal static string Tip16MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip16MinVersion", resourceCulture);
            }
        }

        internal static string Tip16Text
        {
            get
            {
                return ResourceManager.GetString("Tip16Text", resourceCulture);
            }
        }

        internal static string Tip16Url
        {
            get
            {
                return ResourceManager.GetString("Tip16Url", resourceCulture);
            }
        }

        internal static string Tip17MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip17MaxVersion", resourceCulture);
            }
        }

        internal static string Tip17MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip17MinVersion", resourceCulture);
            }
        }

        internal static string Tip17Text
        {
            get
            {
                return ResourceManager.GetString("Tip17Text", resourceCulture);
            }
        }

        internal static string Tip17Url
        {
            get
            {
                return ResourceManager.GetString("Tip17Url", resourceCulture);
            }
        }

        internal static string Tip18MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip18MaxVersion", resourceCulture);
            }
        }

        internal static string Tip18MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip18MinVersion", resourceCulture);
            }
        }

        internal static string Tip18Text
        {
            get
            {
                return ResourceManager.GetString("Tip18Text", resourceCulture);
            }
        }

        internal static string Tip18Url
        {
            get
            {
                return ResourceManager.GetString("Tip18Url", resourceCulture);
            }
        }

        internal static string Tip19MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip19MaxVersion", resourceCulture);
            }
        }

        internal static string Tip19MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip19MinVersion", resourceCulture);
            }
        }

        internal static string Tip19Text
        {
            get
            {
                return ResourceManager.GetString("Tip19Text", resourceCulture);
            }
        }

        internal static string Tip19Url
        {
            get
            {
                return ResourceManager.GetString("Tip19Url", resourceCulture);
            }
        }

        internal static string Tip1MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip1MaxVersion", resourceCulture);
            }
        }

        internal static string Tip1MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip1MinVersion", resourceCulture);
            }
        }

        internal static string Tip1Text
        {
            get
            {
                return ResourceManager.GetString("Tip1Text", resourceCulture);
            }
        }

        internal static string Tip1Url
        {
            get
            {
                return ResourceManager.GetString("Tip1Url", resourceCulture);
            }
        }

        internal static string Tip20MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip20MaxVersion", resourceCulture);
            }
        }

        internal static string Tip20MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip20MinVersion", resourceCulture);
            }
        }

        internal static string Tip20Text
        {
            get
            {
                return ResourceManager.GetString("Tip20Text", resourceCulture);
            }
        }

        internal static string Tip20Url
        {
            get
            {
                return ResourceManager.GetString("Tip20Url", resourceCulture);
            }
        }

        internal static string Tip2MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip2MaxVersion", resourceCulture);
            }
        }

        internal static string Tip2MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip2MinVersion", resourceCulture);
            }
        }

        internal static string Tip2Text
        {
            get
            {
                return ResourceManager.GetString("Tip2Text", resourceCulture);
            }
        }

        internal static string Tip2Url
        {
            get
            {
                return ResourceManager.GetString("Tip2Url", resourceCulture);
            }
        }

        internal static string Tip3MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip3MaxVersion", resourceCulture);
            }
        }

        internal static string Tip3MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip3MinVersion", resourceCulture);
            }
        }

        internal static string Tip3Text
        {
            get
            {
                return ResourceManager.GetString("Tip3Text", resourceCulture);
            }
        }

        internal static string Tip3Url
        {
            get
            {
                return ResourceManager.GetString("Tip3Url", resourceCulture);
            }
        }

        internal static string Tip4MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip4MaxVersion", resourceCulture);
            }
        }

        internal static string Tip4MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip4MinVersion", resourceCulture);
            }
        }

        internal static string Tip4Text
        {
            get
            {
                return ResourceManager.GetString("Tip4Text", resourceCulture);
            }
        }

        internal static string Tip4Url
        {
            get
            {
                return ResourceManager.GetString("Tip4Url", resourceCulture);
            }
        }

        internal static string Tip5MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip5MaxVersion", resourceCulture);
            }
        }

        internal static string Tip5MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip5MinVersion", resourceCulture);
            }
        }

        internal static string Tip5Text
        {
            get
            {
                return ResourceManager.GetString("Tip5Text", resourceCulture);
            }
        }

        internal static string Tip5Url
        {
            get
            {
                return ResourceManager.GetString("Tip5Url", resourceCulture);
            }
        }

        internal static string Tip6MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip6MaxVersion", resourceCulture);
            }
        }

        internal static string Tip6MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip6MinVersion", resourceCulture);
            }
        }

        internal static string Tip6Text
        {
            get
            {
                return ResourceManager.GetString("Tip6Text", resourceCulture);
            }
        }

        internal static string Tip6Url
        {
            get
            {
                return ResourceManager.GetString("Tip6Url", resourceCulture);
            }
        }

        internal static string Tip7MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip7MaxVersion", resourceCulture);
            }
        }

        internal static string Tip7MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip7MinVersion", resourceCulture);
            }
        }

        internal static string Tip7Text
        {
            get
            {
                return ResourceManager.GetString("Tip7Text", resourceCulture);
            }
        }

        internal static string Tip7Url
        {
            get
            {
                return ResourceManager.GetString("Tip7Url", resourceCulture);
            }
        }

        internal static string Tip8MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip8MaxVersion", resourceCulture);
            }
        }

        internal static string Tip8MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip8MinVersion", resourceCulture);
            }
        }

        internal static string Tip8Text
        {
            get
            {
                return ResourceManager.GetString("Tip8Text", resourceCulture);
            }
        }

        internal static string Tip8Url
        {
            get
            {
                return ResourceManager.GetString("Tip8Url", resourceCulture);
            }
        }

        internal static string Tip9MaxVersion
        {
            get
            {
                return ResourceManager.GetString("Tip9MaxVersion", resourceCulture);
            }
        }

        internal static string Tip9MinVersion
        {
            get
            {
                return ResourceManager.GetString("Tip9MinVersion", resourceCulture);
            }
        }

        internal static string Tip9Text
        {
            get
            {
                return ResourceManager.GetString("Tip9Text", resourceCulture);
            }
        }

        internal static string Tip9Url
        {
            get
            {
                return ResourceManager.GetString("Tip9Url", resourceCulture);
            }
        }
    }
}
