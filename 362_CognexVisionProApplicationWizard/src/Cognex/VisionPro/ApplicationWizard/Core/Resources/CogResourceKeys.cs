/*
 * Constant keys whose values match their own names; the generator passes each one, with
 * typeof(CogResourceKeys), to CogLocalizer.GetString to fetch a localized status message, and
 * several of the results are then used as String.Format patterns filled in with a path or
 * exception text.
 */
namespace Cognex.VisionPro.ApplicationWizard.Core.Resources
{
	///<summary> The Resource keys for this assembly</summary>
	public class CogResourceKeys
	{
		public	const	string	RkHelpFile				= "RkHelpFile"; 
		public	const	string	RkMissingVppFile		= "RkMissingVppFile";
		/// <summary>
		/// Shared by two checks: an empty output directory during validation, and a missing strings
		/// output directory when the resource file is written.
		/// </summary>
		public	const	string	RkMissingAppOutDir		= "RkMissingAppOutDir"; 
		public	const	string	RkMissingAppTempDir		= "RkMissingAppTempDir"; 
		public	const	string	RkNotReadTemplate		= "RkNotReadTemplate";
		public	const	string	RkMissingDir			= "RkMissingDir";
		public	const	string	RkReplaceFile			= "RkReplaceFile";
		public	const	string	RkReplaceFilesTitle		= "RkReplaceFilesTitle"; 
		public	const	string	RkCancelledAppGen		= "RkCancelledAppGen";
		public	const	string	RkUnableWriteFile		= "RkUnableWriteFile";
		public	const	string	RkMissingAppTemplateDir	= "RkMissingAppTemplateDir";
		public	const	string	RkMissingStrFile		= "RkMissingStrFile";
		/// <summary>
		/// Distinct from RkProblemGenStr below: this one reports the parser's warning text, that
		/// one an exception message, and both are recorded as warnings.
		/// </summary>
		public	const	string	RkProblemsGenStr		= "RkProblemsGenStr";
		public	const	string	RkProblemGenStr			= "RkProblemGenStr";
		public	const	string	RkCompileFailed			= "RkCompileFailed";
		public	const	string	RkUnableCreateDir		= "RkUnableCreateDir";
		public	const	string	RkUnableCopy			= "RkUnableCopy"; 
		public	const	string	RkUnableDelete			= "RkUnableDelete";
		public	const	string	RkCompileFail			= "RkCompileFail";
		public	const	string	RkUnableCopyFile		= "RkUnableCopyFile";
		public	const	string	RkUnableToLocateMain	= "RkUnableToLocateMain";	
		public	const	string	RkTemplateContentsError	= "RkTemplateContentsError";
		public	const	string	RkNotContainConfig		= "RkNotContainConfig";
		public	const	string	RkNoSourceCode			= "RkNoSourceCode";
		public	const	string	RkSrcCodeLangNotSupported = "RkSrcCodeLangNotSupported";
		public	const	string	RkLayoutnotPerf			= "RkLayoutnotPerf";
		public	const	string	RkOccured				= "RkOccured";
		public	const	string	RkInvalidLine			= "RkInvalidLine";
	}
}
