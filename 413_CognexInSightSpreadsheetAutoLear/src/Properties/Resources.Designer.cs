namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties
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

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        public static string Add
        {
            get { return ResourceManager.GetString("Add", resourceCulture); }
        }

        public static string AddClass
        {
            get { return ResourceManager.GetString("AddClass", resourceCulture); }
        }

        public static string AddImage
        {
            get { return ResourceManager.GetString("AddImage", resourceCulture); }
        }

        public static string AddImages
        {
            get { return ResourceManager.GetString("AddImages", resourceCulture); }
        }

        public static string ApplyingLabel
        {
            get { return ResourceManager.GetString("ApplyingLabel", resourceCulture); }
        }

        public static string AutoLearning
        {
            get { return ResourceManager.GetString("AutoLearning", resourceCulture); }
        }

        public static string CannotSetAllClassesToFailToolTipFormat
        {
            get { return ResourceManager.GetString("CannotSetAllClassesToFailToolTipFormat", resourceCulture); }
        }

        public static string Clear
        {
            get { return ResourceManager.GetString("Clear", resourceCulture); }
        }

        public static string ClearAll
        {
            get { return ResourceManager.GetString("ClearAll", resourceCulture); }
        }

        public static string Complete
        {
            get { return ResourceManager.GetString("Complete", resourceCulture); }
        }

        public static string DeleteClass
        {
            get { return ResourceManager.GetString("DeleteClass", resourceCulture); }
        }

        public static string DeleteClassMessage
        {
            get { return ResourceManager.GetString("DeleteClassMessage", resourceCulture); }
        }

        public static string DeletingClass
        {
            get { return ResourceManager.GetString("DeletingClass", resourceCulture); }
        }

        public static string EnterPleaseEnterClassName
        {
            get { return ResourceManager.GetString("EnterPleaseEnterClassName", resourceCulture); }
        }

        public static string ErrorClassNameMustBeUnique
        {
            get { return ResourceManager.GetString("ErrorClassNameMustBeUnique", resourceCulture); }
        }

        public static string ErrorWhiteSpaceInClassName
        {
            get { return ResourceManager.GetString("ErrorWhiteSpaceInClassName", resourceCulture); }
        }

        public static string Fail
        {
            get { return ResourceManager.GetString("Fail", resourceCulture); }
        }

        public static string FailedImagesMessage
        {
            get { return ResourceManager.GetString("FailedImagesMessage", resourceCulture); }
        }

        public static string Import
        {
            get { return ResourceManager.GetString("Import", resourceCulture); }
        }

        public static string ImportCanceled
        {
            get { return ResourceManager.GetString("ImportCanceled", resourceCulture); }
        }

        public static string ImportCleanup
        {
            get { return ResourceManager.GetString("ImportCleanup", resourceCulture); }
        }

        public static string ImportingLabel
        {
            get { return ResourceManager.GetString("ImportingLabel", resourceCulture); }
        }

        public static string ImportResultsFailure
        {
            get { return ResourceManager.GetString("ImportResultsFailure", resourceCulture); }
        }

        public static string ImportResultsMessage
        {
            get { return ResourceManager.GetString("ImportResultsMessage", resourceCulture); }
        }

        public static string ImportResultsSuccess
        {
            get { return ResourceManager.GetString("ImportResultsSuccess", resourceCulture); }
        }

        public static string ImportWasCanceled
        {
            get { return ResourceManager.GetString("ImportWasCanceled", resourceCulture); }
        }

        public static string Initializing
        {
            get { return ResourceManager.GetString("Initializing", resourceCulture); }
        }

        public static string Label
        {
            get { return ResourceManager.GetString("Label", resourceCulture); }
        }

        public static string LabelImages
        {
            get { return ResourceManager.GetString("LabelImages", resourceCulture); }
        }

        public static string LabelImagesArgs
        {
            get { return ResourceManager.GetString("LabelImagesArgs", resourceCulture); }
        }

        public static string LoadingImagesTab
        {
            get { return ResourceManager.GetString("LoadingImagesTab", resourceCulture); }
        }

        public static string LoadingNextImage
        {
            get { return ResourceManager.GetString("LoadingNextImage", resourceCulture); }
        }

        public static string LoadingTrainTab
        {
            get { return ResourceManager.GetString("LoadingTrainTab", resourceCulture); }
        }

        public static string Model
        {
            get { return ResourceManager.GetString("Model", resourceCulture); }
        }

        public static string NG
        {
            get { return ResourceManager.GetString("NG", resourceCulture); }
        }

        public static string NoEffectOnToolPassFail
        {
            get { return ResourceManager.GetString("NoEffectOnToolPassFail", resourceCulture); }
        }

        public static string NoImagesFound
        {
            get { return ResourceManager.GetString("NoImagesFound", resourceCulture); }
        }

        public static string OK
        {
            get { return ResourceManager.GetString("OK", resourceCulture); }
        }

        public static string Pass
        {
            get { return ResourceManager.GetString("Pass", resourceCulture); }
        }

        public static string PredictedClass
        {
            get { return ResourceManager.GetString("PredictedClass", resourceCulture); }
        }

        public static string PredictedClassScore
        {
            get { return ResourceManager.GetString("PredictedClassScore", resourceCulture); }
        }

        public static string PredictingThisClassWillCauseTheToolToReportAFailureToolTip
        {
            get { return ResourceManager.GetString("PredictingThisClassWillCauseTheToolToReportAFailureToolTip", resourceCulture); }
        }

        public static string PredictingThisClassWillNotAffectToolReportingToolTip
        {
            get { return ResourceManager.GetString("PredictingThisClassWillNotAffectToolReportingToolTip", resourceCulture); }
        }

        public static string RemoveClass
        {
            get { return ResourceManager.GetString("RemoveClass", resourceCulture); }
        }

        public static string RemoveImages
        {
            get { return ResourceManager.GetString("RemoveImages", resourceCulture); }
        }

        public static string RemoveUnlabeledInfoToolTip
        {
            get { return ResourceManager.GetString("RemoveUnlabeledInfoToolTip", resourceCulture); }
        }

        public static string RemovingImage
        {
            get { return ResourceManager.GetString("RemovingImage", resourceCulture); }
        }

        public static string RemovingImages
        {
            get { return ResourceManager.GetString("RemovingImages", resourceCulture); }
        }

        public static string RemovingLabel
        {
            get { return ResourceManager.GetString("RemovingLabel", resourceCulture); }
        }

        public static string RenameClass
        {
            get { return ResourceManager.GetString("RenameClass", resourceCulture); }
        }

        public static string RenamingClass
        {
            get { return ResourceManager.GetString("RenamingClass", resourceCulture); }
        }

        public static string SelectedImages
        {
            get { return ResourceManager.GetString("SelectedImages", resourceCulture); }
        }

        public static string SelectImagesToImport
        {
            get { return ResourceManager.GetString("SelectImagesToImport", resourceCulture); }
        }

        public static string SetClassToolResultFormat
        {
            get { return ResourceManager.GetString("SetClassToolResultFormat", resourceCulture); }
        }

        public static string SetToolFailure
        {
            get { return ResourceManager.GetString("SetToolFailure", resourceCulture); }
        }

        public static string UndoAddImage
        {
            get { return ResourceManager.GetString("UndoAddImage", resourceCulture); }
        }

        public static string UndoImport
        {
            get { return ResourceManager.GetString("UndoImport", resourceCulture); }
        }

        public static string UndoRemoveImages
        {
            get { return ResourceManager.GetString("UndoRemoveImages", resourceCulture); }
        }

        public static string Unlabeled
        {
            get { return ResourceManager.GetString("Unlabeled", resourceCulture); }
        }

        public static string UnlabeledImages
        {
            get { return ResourceManager.GetString("UnlabeledImages", resourceCulture); }
        }

        public static string UnlabelImages
        {
            get { return ResourceManager.GetString("UnlabelImages", resourceCulture); }
        }

        public static string UnlabelImagesArg
        {
            get { return ResourceManager.GetString("UnlabelImagesArg", resourceCulture); }
        }
    }
}
