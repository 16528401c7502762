/*
 * Holds the string keys that the wizard pages and exceptions hand to CogLocalizer.GetString,
 * always together with typeof(CogResourceKeys), to fetch display text. Each constant's value is
 * spelled exactly like its own name, so the text a key returns comes from the resource entry of
 * that spelling. The class only groups constants; nothing here reads or checks them.
 */
namespace Cognex.VisionPro.ApplicationWizard.Resources
{
	/// <summary>
	/// Every member is a public const string, so the compiler copies each value into the code that
	/// uses it; changing a value needs every referencing assembly rebuilt, and renaming a member
	/// alone leaves lookups unchanged as long as the value stays.
	/// </summary>
	public class CogResourceKeys
	{
		public const string RkHelpFile = @"RkHelpFile";

		/// <summary>
		/// RkAppName supplies the application-name page's caption label, replacing the designer
		/// text after InitializeComponent; RkAppNameCaption and RkAppNameDescription below feed
		/// that page's PageSummary and PageDescription.
		/// </summary>
		public const string RkAppName = @"RkAppName";
		public const string RkAppNameCaption = @"RkAppNameCaption";
		public const string RkAppNameDescription = @"RkAppNameDescription";
		public const string RkApplicationName = @"RkApplicationName";

		public const string RkMainWinSize = @"RkMainWinSize";
		public const string RkMinHeight = @"RkMinHeight";
		public const string RkMinWidth = @"RkMinWidth";

		public const string RkProjType = @"RkProjType";
		
		public const string RkIncludeQBAccess = @"RkIncludeQBAccess";
		
		public const string RkOutputFolder = @"RkOutputFolder";

		public const string RkAppSettings = @"RkAppSettings";
		public const string RkRkAppPageDescription = @"RkRkAppPageDescription";

		/// <summary>
		/// RkBuildSettingsCaption is the build-settings page summary; its description joins
		/// RkBldSetPageDescription, two line breaks, then RkClickOnNext.
		/// </summary>
		public const string RkBuildSettingsCaption = @"RkBuildSettingsCaption";
		public const string RkBldSetPageDescription = @"RkBldSetPageDescription";

		/// <summary>
		/// RkClickOnNext is appended last, after two line breaks, to the descriptions of the
		/// build-settings, finish, general-settings and getting-started pages, so its text ends
		/// each of those descriptions.
		/// </summary>
		public const string RkClickOnNext = @"RkClickOnNext";

		/// <summary>
		/// RkConfigTabsCaption and RkConfigTabsPageDescription are returned unchanged as the tabs
		/// intro page's summary and description, with no RkClickOnNext appended.
		/// </summary>
		public const string RkConfigTabsCaption = @"RkConfigTabsCaption";
		public const string RkConfigTabsPageDescription = @"RkConfigTabsPageDescription";

		/// <summary>
		/// RkFinishPageCaption and RkGenSetPageCaption below each give a page's PageSummary, and
		/// their matching description keys are followed by two line breaks and RkClickOnNext.
		/// </summary>
		public const string RkFinishPageCaption = @"RkFinishPageCaption"; 
		public const string RkFinishPageDescription = @"RkFinishPageDescription";

		public const string RkGenSetPageCaption = @"RkGenSetPageCaption";
		public const string RkGenSetPageDescription = @"RkGenSetPageDescription";

		/// <summary>
		/// RkGenAppPage serves twice, as the generate page's PageSummary and as the text of its
		/// generate check box, so editing that resource changes both.
		/// </summary>
		public const string RkGenAppPage = @"RkGenAppPage";
		public const string RkFenAppPageDescription = @"RkFenAppPageDescription";
		/// <summary>
		/// When generation ends without Success, the joined status messages appear in a message box
		/// titled with RkFailGenApp if the overall code is Error, otherwise with RkAppGenWarning
		/// below; only the Error case also keeps the wizard on that page.
		/// </summary>
		public const string RkFailGenApp = @"RkFailGenApp";
		public const string RkAppGenWarning = @"RkAppGenWarning";

		/// <summary>
		/// The getting-started description concatenates Description1 through Description4 in that
		/// order, each followed by two line breaks, and ends with RkClickOnNext.
		/// </summary>
		public const string RkGettingStartedCaption = @"RkGettingStartedCaption";
		public const string RkGettingStartedPageDescription1 = @"RkGettingStartedPageDescription1";
		public const string RkGettingStartedPageDescription2 = @"RkGettingStartedPageDescription2";
		public const string RkGettingStartedPageDescription3 = @"RkGettingStartedPageDescription3";
		public const string RkGettingStartedPageDescription4 = @"RkGettingStartedPageDescription4";

		public const string RkGroupPropCaption = @"RkGroupPropCaption";
		public const string RkEnumPosError = @"RkEnumPosError";
		public const string RkUnexpectedLink = @"RkUnexpectedLink";

		public const string RkPathCannotEmpty = @"RkPathCannotEmpty";
		public const string RkInvalidPath = @"RkInvalidPath";
		public const string RkMustBeCogUserResultDescriptor = @"RkMustBeCogUserResultDescriptor";
		public const string RkNewValueMustBeCogUserResultDescriptor = @"RkNewValueMustBeCogUserResultDescriptor";
		/// <summary>
		/// RkJobIsNotManaged and the key below are also the messages of
		/// CogJobNotManagedByJobManagerException and CogUserResultDescriptorNotFoundException, but
		/// those constructors pass the same text as literals rather than these constants, so a
		/// changed value here must be mirrored there.
		/// </summary>
		public const string RkJobIsNotManaged = @"RkJobIsNotManaged";
		public const string RkNotFoundCogUserResultDescriptorCollection = @"RkNotFoundCogUserResultDescriptorCollection";

		public const string RkTabLayoutPrev = @"RkTabLayoutPrev";
		public const string RkTab = @"RkTab";
		public const string RkGroup = @"RkGroup";
		public const string RkPathTypeToolProperty = @"RkPathTypeToolProperty";
		public const string RkProperty = @"RkProperty";
		public const string RkPathTypeFromUserQueue = @"RkPathTypeFromUserQueue";
		public const string RkPosted = @"RkPosted";
		public const string RkAddTab = @"RkAddTab";
		public const string RkAddGroupBox = @"RkAddGroupBox";
		public const string RkAddToolProperty = @"RkAddToolProperty";
		public const string RkAddFromPostedItem = @"RkAddFromPostedItem";

		public const string RkJobTabsPageDescription = @"RkJobTabsPageDescription";

		public const string RkDirectory = @"RkDirectory";
		public const string RkOutputDirectory = @"RkOutputDirectory";		
		public const string RkSelectOutputDirectory = @"RkSelectOutputDirectory";
		public const string RkContainInvalidChar = @"RkContainInvalidChar";
		public const string RkContainInvalidOutputCaption = @"RkContainInvalidOutputCaption";
		public const string RkAbsolutePath = @"RkAbsolutePath";
		public const string RkSeleteOutDir = @"RkSeleteOutDir";
		
		public const string RkAppWizStep = @"RkAppWizStep";
		public const string RkEnablPswd = @"RkEnablPswd";
		public const string RkDefaultSupPswd = @"RkDefaultSupPswd";
		public const string RkDefaultAdminPswd = @"RkDefaultAdminPswd";
		public const string RkPswdSettings = @"RkPswdSettings";
		public const string RkPswdSettingsDescription = @"RkPswdSettingsDescription";

		public const string RkIncQBAccess = @"RkIncQBAccess";
		public const string RkQBSupport = @"RkQBSupport";
		public const string RkQBSupportDescription1 = @"RkQBSupportDescription1";
		public const string RkQBSupportDescription2 = @"RkQBSupportDescription2";

		public const string RkRunGenApp = @"RkRunGenApp";
		public const string RkGenYourApp = @"RkGenYourApp";
		public const string RkClkFinToGen = @"RkClkFinToGen";

		public const string RkOpenExistCOnfig = @"RkOpenExistCOnfig";
		public const string RkSelWizConfig = @"RkSelWizConfig";
		public const string RkSelWizConfigDescription1 = @"RkSelWizConfigDescription1";
		public const string RkSelWizConfigDescription2 = @"RkSelWizConfigDescription2";
		public const string RkSelConfigFile = @"RkSelConfigFile";
		public const string RkWizConfigFiles = @"RkWizConfigFiles";
		public const string RkInvalidConfigFile = @"RkInvalidConfigFile";
		public const string RkSaveIfNecessary1 = @"RkSaveIfNecessary1";
		public const string RkSaveIfNecessary2 = @"RkSaveIfNecessary2";
		public const string RkSaveIfNecessary3 = @"RkSaveIfNecessary3";
		public const string RkSaveConfigTitl = @"RkSaveConfigTitl";
		public const string RkErrSaveFile = @"RkErrSaveFile";		
		public const string RkFile = @"RkFile";

		public const string RkSelQBProj = @"RkSelQBProj";
		public const string RkSelQBProjDescription = @"RkSelQBProjDescription";
		public const string RkSelQBNote = @"RkSelQBNote";
		public const string RkSelQBFIle = @"RkSelQBFIle";
		public const string RkSelQBFilter = @"RkSelQBFilter";
		public const string RkInvalidQBFile = @"RkInvalidQBFile";

		public const string RkNoSourceCode = @"RkNoSourceCode";
		public const string RkSrcCodeLang = @"RkSrcCodeLang";
		public const string RkSrcCodeLangDecription = @"RkSrcCodeLangDecription";
		public const string RkSecLevel = @"RkSecLevel";

		public const string RkTabPropCaption = @"RkTabPropCaption";
		public const string RkOperator = @"RkOperator";
		public const string RkSupervisor = @"RkSupervisor";
		public const string RkAdministrator = @"RkAdministrator";
		public const string RkSelectedPath = @"RkSelectedPath";
		public const string RkSelInProp = @"RkSelInProp";
		public const string RkCancel = @"RkCancel";
		public const string RkPropType = @"RkPropType";
		public const string RkOK = @"RkOK";
		public const string RkSpecPropType = @"RkSpecPropType";
		public const string RkCaption = @"RkCaption";
		public const string RkValue = @"RkValue";
		public const string RkPath = @"RkPath";
		public const string RkUnrestricted = @"RkUnrestricted";
		public const string RkPropMustTyped = @"RkPropMustTyped";

		public const string RkVProAppWizTitle = @"RkVProAppWizTitle";
		public const string RkFinish = @"RkFinish";
		public const string RkNextStep = @"RkNextStep";
		public const string RkPrevStep = @"RkPrevStep";

		public const string RkNoSecurityMsg = @"RkNoSecurityMsg";
		public const string RkNoSecurityTitle = @"RkNoSecurityTitle";
		public const string RkSaveConfig = @"RkSaveConfig";
		public const string RkSaveConfigAsk = @"RkSaveConfigAsk";
		public const string RkAppFailure = @"RkAppFailure";
		public const string RkAppCreatedAt = @"RkAppCreatedAt";
		public const string RkWizPageDescription = @"RkWizPageDescription";
		public const string RkShortWord = @"RkShortWord";
		public const string RkLongSentence = @"RkLongSentence";
	}
}
