/*
 * Exposes each localized text as a static method that passes a fixed key to
 * StringResources.GetString and returns the result. Methods without parameters return the resource
 * text as stored. Methods with parameters pass their arguments to the formatting overload, so
 * their resource text acts as a composite format string. The nested Prompt and Reports classes
 * work the same way but prefix their keys with "Prompt." and "Reports.". Nothing is cached here,
 * so every call repeats the lookup under the current UI culture.
 */
using System;
using System.Text;
namespace Cognex.InSight.Validation {
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal sealed class Strings {
        /// <summary>
        /// The private constructor, with only static members, means the class is never
        /// instantiated, and callers invoke its methods through the type name.
        /// </summary>
        private Strings() {
        }

        /// <summary>
        /// Marker function for untranslatable strings. Applied to a
        /// string, it indicates to extraction software that the
        /// arguments input parameter should not be marked for
        /// translation.
        /// </summary>
        /// <param name="s">a string that should not be marked for translation</param>
        /// <returns>s</returns>
        public static string NL(string s) { return s; }

        #region Dynamically Generated ResourceIds

        /// <summary>
        /// Each key is a literal that must match a resource name exactly, and ResourceManager
        /// compares names case-sensitively by default. Renaming a method leaves its key unchanged,
        /// while renaming a resource means editing the literal too.
        /// </summary>
        public static System.String NewFolder() {
            return StringResources.GetString("NewFolder");
        }

        /// <summary>
        /// Parameterless methods skip String.Format, so braces in their resource text come back as
        /// written. In entries used by formatted methods, literal braces must be doubled as "{{"
        /// and "}}".
        /// </summary>
        public static System.String JobValidationWizard() {
            return StringResources.GetString("JobValidationWizard");
        }

        public static System.String SelectACell() {
            return StringResources.GetString("SelectACell");
        }

        public static System.String TestCase() {
            return StringResources.GetString("TestCase");
        }

        /// <summary>
        /// With one argument, the resource text may reference only placeholder {0}. A {1} would
        /// make String.Format throw FormatException when the method is called.
        /// </summary>
        public static System.String ActualResult(System.Object arg0) {
            return StringResources.GetString("ActualResult", arg0);
        }

        public static System.String TestCases() {
            return StringResources.GetString("TestCases");
        }

        public static System.String ImageActions() {
            return StringResources.GetString("ImageActions");
        }

        public static System.String SetupActions() {
            return StringResources.GetString("SetupActions");
        }

        public static System.String TestActions() {
            return StringResources.GetString("TestActions");
        }

        public static System.String JobPassFail() {
            return StringResources.GetString("JobPassFail");
        }

        public static System.String JobPassFailSetup() {
            return StringResources.GetString("JobPassFailSetup");
        }

        /// <summary>
        /// The argument is formatted with CurrentCulture, not the UI culture used for the lookup.
        /// For instance, a double 2.5 becomes "2,5" under a culture that uses a comma as its
        /// decimal separator.
        /// </summary>
        public static System.String ImageTestSetup(System.Object arg0) {
            return StringResources.GetString("ImageTestSetup", arg0);
        }

        public static System.String JobFail() {
            return StringResources.GetString("JobFail");
        }

        public static System.String Defect() {
            return StringResources.GetString("Defect");
        }

        /// <summary>
        /// If the key is missing from a resource set that exists, ResourceManager.GetString returns
        /// null, and a parameterless method passes that null straight back to its caller.
        /// </summary>
        public static System.String Undefined() {
            return StringResources.GetString("Undefined");
        }

        /// <summary>
        /// In a formatted method the same missing key makes String.Format throw
        /// ArgumentNullException instead, because the format text it receives is null.
        /// </summary>
        public static System.String TheDefectNamedExistsWhen(System.Object arg0) {
            return StringResources.GetString("TheDefectNamedExistsWhen", arg0);
        }

        public static System.String LimitTestSetup(System.Object arg0) {
            return StringResources.GetString("LimitTestSetup", arg0);
        }

        public static System.String ActualValue(System.Object arg0) {
            return StringResources.GetString("ActualValue", arg0);
        }

        public static System.String VariantSetup() {
            return StringResources.GetString("VariantSetup");
        }

        public static System.String Variant() {
            return StringResources.GetString("Variant");
        }

        public static System.String VariantSettings(System.Object arg0) {
            return StringResources.GetString("VariantSettings", arg0);
        }

        public static System.String HardwareTestActions() {
            return StringResources.GetString("HardwareTestActions");
        }

        public static System.String Test() {
            return StringResources.GetString("Test");
        }

        public static System.String TheTestNamedPassesWhen(System.Object arg0) {
            return StringResources.GetString("TheTestNamedPassesWhen", arg0);
        }

        public static System.String TagSetup() {
            return StringResources.GetString("TagSetup");
        }

        /// <summary>
        /// A null argument is accepted: it is wrapped in the params array and appears as an empty
        /// string in place of {0}.
        /// </summary>
        public static System.String Cell(System.Object arg0) {
            return StringResources.GetString("Cell", arg0);
        }

        public static System.String CustomView() {
            return StringResources.GetString("CustomView");
        }

        public static System.String Button() {
            return StringResources.GetString("Button");
        }

        public static System.String Checkbox() {
            return StringResources.GetString("Checkbox");
        }

        public static System.String Listbox() {
            return StringResources.GetString("Listbox");
        }

        public static System.String Editint() {
            return StringResources.GetString("Editint");
        }

        public static System.String Editfloat() {
            return StringResources.GetString("Editfloat");
        }

        public static System.String Editstring() {
            return StringResources.GetString("Editstring");
        }

        public static System.String ImageDatabaseSelection(System.Object arg0) {
            return StringResources.GetString("ImageDatabaseSelection", arg0);
        }

        /// <summary>
        /// The four arguments fill {0} through {3} by index. A translation may use them in any
        /// order or leave some out, but must not go beyond {3}.
        /// </summary>
        public static System.String ImagesExistingMissingNew(System.Object arg0, System.Object arg1, System.Object arg2, System.Object arg3) {
            return StringResources.GetString("ImagesExistingMissingNew", arg0, arg1, arg2, arg3);
        }

        public static System.String PasswordsDoNotMatch() {
            return StringResources.GetString("PasswordsDoNotMatch");
        }

        public static System.String RootImageDatabaseSelection() {
            return StringResources.GetString("RootImageDatabaseSelection");
        }

        /// <summary>
        /// Each literal stands on its own, so a mistyped key is not caught at compile time. It only
        /// shows at run time as a null or a different entry's text.
        /// </summary>
        public static System.String WizJobPassfail() {
            return StringResources.GetString("WizJobPassfail");
        }

        public static System.String WizSymbols() {
            return StringResources.GetString("WizSymbols");
        }

        public static System.String WizImages() {
            return StringResources.GetString("WizImages");
        }

        public static System.String WizVariants() {
            return StringResources.GetString("WizVariants");
        }

        public static System.String WizSetup() {
            return StringResources.GetString("WizSetup");
        }

        public static System.String WizLimits() {
            return StringResources.GetString("WizLimits");
        }

        public static System.String WizVariantImages() {
            return StringResources.GetString("WizVariantImages");
        }

        public static System.String WizBadImages() {
            return StringResources.GetString("WizBadImages");
        }

        public static System.String WizDefects() {
            return StringResources.GetString("WizDefects");
        }

        public static System.String WizHardware() {
            return StringResources.GetString("WizHardware");
        }

        public static System.String Setup() {
            return StringResources.GetString("Setup");
        }

        public static System.String WizVariantSetup() {
            return StringResources.GetString("WizVariantSetup");
        }

        public static System.String WizTests() {
            return StringResources.GetString("WizTests");
        }

        public static System.String WizCleanup() {
            return StringResources.GetString("WizCleanup");
        }

        public static System.String JobPassFailDisplayTag() {
            return StringResources.GetString("JobPassFailDisplayTag");
        }

        public static System.String ExpectedResult(System.Object arg0) {
            return StringResources.GetString("ExpectedResult", arg0);
        }

        public static System.String Stop() {
            return StringResources.GetString("Stop");
        }

        public static System.String Run() {
            return StringResources.GetString("Run");
        }

        public static System.String HardwareSetupActions() {
            return StringResources.GetString("HardwareSetupActions");
        }

        public static System.String CleanupActions() {
            return StringResources.GetString("CleanupActions");
        }

        public static System.String SetupActionsHelp() {
            return StringResources.GetString("SetupActionsHelp");
        }

        public static System.String HardwareSetupActionsHelp() {
            return StringResources.GetString("HardwareSetupActionsHelp");
        }

        public static System.String CleanupActionsHelp() {
            return StringResources.GetString("CleanupActionsHelp");
        }

        public static System.String ImageFileFilter() {
            return StringResources.GetString("ImageFileFilter");
        }

        public static System.String Error() {
            return StringResources.GetString("Error");
        }

        public static System.String UnableToOpenImage() {
            return StringResources.GetString("UnableToOpenImage");
        }

        public static System.String ImageSelection(System.Object arg0) {
            return StringResources.GetString("ImageSelection", arg0);
        }

        /// <summary>
        /// Two arguments, so the text may use {0} and {1}. Their positions can differ between
        /// translations without any change here.
        /// </summary>
        public static System.String WizardTitle(System.Object arg0, System.Object arg1) {
            return StringResources.GetString("WizardTitle", arg0, arg1);
        }

        public static System.String JobPassFailHelp() {
            return StringResources.GetString("JobPassFailHelp");
        }

        public static System.String DefineDefectsHelp() {
            return StringResources.GetString("DefineDefectsHelp");
        }

        public static System.String LimitTestsHelp() {
            return StringResources.GetString("LimitTestsHelp");
        }

        public static System.String DefineVariantsHelp() {
            return StringResources.GetString("DefineVariantsHelp");
        }

        public static System.String HardwareTestActionsHelp() {
            return StringResources.GetString("HardwareTestActionsHelp");
        }

        public static System.String EditSymbolsHelp() {
            return StringResources.GetString("EditSymbolsHelp");
        }

        public static System.String RootImageFolderHelp() {
            return StringResources.GetString("RootImageFolderHelp");
        }

        public static System.String FailedImagesHelp() {
            return StringResources.GetString("FailedImagesHelp");
        }

        public static System.String VariantImagesHelp() {
            return StringResources.GetString("VariantImagesHelp");
        }

        public static System.String CurrentValue(System.Object arg0) {
            return StringResources.GetString("CurrentValue", arg0);
        }

        public static System.String NewConfigMessage() {
            return StringResources.GetString("NewConfigMessage");
        }

        public static System.String NewConfigCaption() {
            return StringResources.GetString("NewConfigCaption");
        }

        /// <summary>
        /// Each call does a fresh lookup, so a text requested repeatedly follows any UI culture
        /// change made between calls.
        /// </summary>
        public static System.String ScanningForImagesPleaseWait() {
            return StringResources.GetString("ScanningForImagesPleaseWait");
        }

        public static System.String DeterminingExpectedResultsPleaseWait() {
            return StringResources.GetString("DeterminingExpectedResultsPleaseWait");
        }

        public static System.String UnableToAccessFolder() {
            return StringResources.GetString("UnableToAccessFolder");
        }

        public static System.String RunSelected() {
            return StringResources.GetString("RunSelected");
        }

        /// <summary>
        /// Unlike RunSelected above, which returns its entry unformatted, this method formats its
        /// single argument into the text.
        /// </summary>
        public static System.String RunSelectedFormat(System.Object arg0) {
            return StringResources.GetString("RunSelectedFormat", arg0);
        }

        public static System.String BatchRunStopped() {
            return StringResources.GetString("BatchRunStopped");
        }

        public static System.String Warning() {
            return StringResources.GetString("Warning");
        }

        /// <summary>
        /// The key is used exactly as spelled, so any rename must change both this literal and the
        /// resource name together. The text receives one argument as {0}.
        /// </summary>
        public static System.String ReportFileAlreadyExistsrnOverwriteReportFile(System.Object arg0) {
            return StringResources.GetString("ReportFileAlreadyExistsrnOverwriteReportFile", arg0);
        }

        public static System.String ReportNameOrLocationIsNotValid() {
            return StringResources.GetString("ReportNameOrLocationIsNotValid");
        }

        public static System.String BatchRunPaused() {
            return StringResources.GetString("BatchRunPaused");
        }

        public static System.String BatchRunInProgress() {
            return StringResources.GetString("BatchRunInProgress");
        }

        public static System.String BatchRunComplete() {
            return StringResources.GetString("BatchRunComplete");
        }

        public static System.String BatchRunCompleteAndReportSaved() {
            return StringResources.GetString("BatchRunCompleteAndReportSaved");
        }

        public static System.String TestrunBatchRun() {
            return StringResources.GetString("TestrunBatchRun");
        }

        public static System.String UnableToCreateReportFile() {
            return StringResources.GetString("UnableToCreateReportFile");
        }

        /// <summary>
        /// Six arguments cover {0} through {5}, and each is inserted at its index whatever the word
        /// order of the translation. The argument order here must therefore stay in step with the
        /// indices in every localized copy.
        /// </summary>
        public static System.String OfJobsProcessedPassedFailedSkipped(System.Object arg0, System.Object arg1, System.Object arg2, System.Object arg3, System.Object arg4, System.Object arg5) {
            return StringResources.GetString("OfJobsProcessedPassedFailedSkipped", arg0, arg1, arg2, arg3, arg4, arg5);
        }

        public static System.String LoadingJob() {
            return StringResources.GetString("LoadingJob");
        }

        public static System.String ValidatingJob() {
            return StringResources.GetString("ValidatingJob");
        }

        public static System.String Passed() {
            return StringResources.GetString("Passed");
        }

        public static System.String Failed() {
            return StringResources.GetString("Failed");
        }

        public static System.String Skipped() {
            return StringResources.GetString("Skipped");
        }

        public static System.String JobNotFound() {
            return StringResources.GetString("JobNotFound");
        }

        public static System.String JobNotLoaded() {
            return StringResources.GetString("JobNotLoaded");
        }

        public static System.String NotATestrunJob() {
            return StringResources.GetString("NotATestrunJob");
        }

        public static System.String AmpRun() {
            return StringResources.GetString("AmpRun");
        }

        public static System.String AmpClose() {
            return StringResources.GetString("AmpClose");
        }

        public static System.String AmpStop() {
            return StringResources.GetString("AmpStop");
        }

        public static System.String AmpPause() {
            return StringResources.GetString("AmpPause");
        }

        public static System.String AmpResume() {
            return StringResources.GetString("AmpResume");
        }

        public static System.String JobFilesJobjob() {
            return StringResources.GetString("JobFilesJobjob");
        }

        public static System.String StoppedByOperator() {
            return StringResources.GetString("StoppedByOperator");
        }

        public static System.String Paused() {
            return StringResources.GetString("Paused");
        }

        public static System.String Html() {
            return StringResources.GetString("Html");
        }

        public static System.String PlainText() {
            return StringResources.GetString("PlainText");
        }

        public static System.String Xml() {
            return StringResources.GetString("Xml");
        }

        /// <summary>
        /// Underscored keys like this one are passed as they are, because no code maps method names
        /// to keys; the literal alone decides the lookup.
        /// </summary>
        public static System.String Is_True() {
            return StringResources.GetString("Is_True");
        }

        public static System.String Is_Less_Than() {
            return StringResources.GetString("Is_Less_Than");
        }

        public static System.String Is_Greater_Than() {
            return StringResources.GetString("Is_Greater_Than");
        }

        public static System.String Is_In_Range() {
            return StringResources.GetString("Is_In_Range");
        }

        /// <summary>
        /// This returns a localized word, not a Boolean literal, so comparing it with "False" or
        /// parsing it with Boolean.Parse depends on the current UI culture's translation.
        /// </summary>
        public static System.String False() {
            return StringResources.GetString("False");
        }

        public static System.String True() {
            return StringResources.GetString("True");
        }

        public static System.String None() {
            return StringResources.GetString("None");
        }

        public static System.String Pass() {
            return StringResources.GetString("Pass");
        }

        public static System.String Fail() {
            return StringResources.GetString("Fail");
        }

        public static System.String Ignore() {
            return StringResources.GetString("Ignore");
        }

        public static System.String Assume_Pass() {
            return StringResources.GetString("Assume_Pass");
        }

        public static System.String Assume_Fail() {
            return StringResources.GetString("Assume_Fail");
        }

        public static System.String TestRunOnFirmwareWarning() {
            return StringResources.GetString("TestRunOnFirmwareWarning");
        }

        /// <summary>
        /// The argument goes through String.Format: an IFormattable value is formatted with
        /// CurrentCulture, and any other value through its ToString.
        /// </summary>
        public static System.String Action(System.Object arg0) {
            return StringResources.GetString("Action", arg0);
        }

        #endregion

        #region Constant ResourceIds

        /// <summary>
        /// Groups the keys that carry the "Prompt." prefix. Its private constructor keeps it
        /// static-only, like Strings.
        /// </summary>
        internal sealed class Prompt {
            private Prompt() {
            }

            /// <summary>
            /// Marker function for untranslatable strings. Applied to a
            /// string, it indicates to extraction software that the
            /// arguments input parameter should not be marked for
            /// translation.
            /// </summary>
            /// <param name="s">a string that should not be marked for translation</param>
            /// <returns>s</returns>
            public static string NL(string s) { return s; }

            /// <summary>
            /// The dot belongs to the resource name itself. ResourceManager does no hierarchical
            /// lookup, so the entry must be named "Prompt.LoadNewJob" literally.
            /// </summary>
            public static System.String LoadNewJob() {
                return StringResources.GetString("Prompt.LoadNewJob");
            }

            public static System.String LoadNewJobTitle() {
                return StringResources.GetString("Prompt.LoadNewJobTitle");
            }
        }

        /// <summary>
        /// Holds the keys that carry the "Reports." prefix. Reports.Passed() and the top-level
        /// Strings.Passed() therefore read different resources, and the same holds for Failed and
        /// Skipped.
        /// </summary>
        internal sealed class Reports {
            private Reports() {
            }

            /// <summary>
            /// Marker function for untranslatable strings. Applied to a
            /// string, it indicates to extraction software that the
            /// arguments input parameter should not be marked for
            /// translation.
            /// </summary>
            /// <param name="s">a string that should not be marked for translation</param>
            /// <returns>s</returns>
            public static string NL(string s) { return s; }

            public static System.String TitleText() {
                return StringResources.GetString("Reports.TitleText");
            }

            /// <summary>
            /// Three arguments fill {0} through {2}. EndText below also takes three, but it reads
            /// its own resource, so each text's placeholders must be checked separately.
            /// </summary>
            public static System.String StartText(System.Object arg0, System.Object arg1, System.Object arg2) {
                return StringResources.GetString("Reports.StartText", arg0, arg1, arg2);
            }

            /// <summary>
            /// Five required arguments, so the summary text may reference placeholders up to {4}.
            /// </summary>
            public static System.String SummaryText(System.Object arg0, System.Object arg1, System.Object arg2, System.Object arg3, System.Object arg4) {
                return StringResources.GetString("Reports.SummaryText", arg0, arg1, arg2, arg3, arg4);
            }

            public static System.String EndText(System.Object arg0, System.Object arg1, System.Object arg2) {
                return StringResources.GetString("Reports.EndText", arg0, arg1, arg2);
            }

            /// <summary>
            /// Header texts take no arguments and come back exactly as stored, or null if the key
            /// is missing from a resource set that exists.
            /// </summary>
            public static System.String JobHeader() {
                return StringResources.GetString("Reports.JobHeader");
            }

            public static System.String ResultHeader() {
                return StringResources.GetString("Reports.ResultHeader");
            }

            public static System.String Passed() {
                return StringResources.GetString("Reports.Passed");
            }

            public static System.String Failed() {
                return StringResources.GetString("Reports.Failed");
            }

            public static System.String NotLoaded() {
                return StringResources.GetString("Reports.NotLoaded");
            }

            public static System.String NoTestRun() {
                return StringResources.GetString("Reports.NoTestRun");
            }

            /// <summary>
            /// Every method in Reports uses the same shared ResourceManager and lock as the
            /// top-level methods. Adding one needs only a new method with its prefixed key and a
            /// matching resource entry.
            /// </summary>
            public static System.String Skipped() {
                return StringResources.GetString("Reports.Skipped");
            }
        }

    }
    #endregion

}
