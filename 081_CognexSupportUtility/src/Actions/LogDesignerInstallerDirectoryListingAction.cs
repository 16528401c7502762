/*
 * Supplies a Cognex folder under Program Files, a Cdvp category and an output file name through
 * overrides of DirectoryListingActionBase; its initializers set these once per instance and no
 * construction logic is needed.
 */
namespace Cognex.SupportUtility.Actions
{
	using System;
	using System.IO;
	using Framework;

	/// <summary>
	/// Action to list the directory with the installed designers.
	/// </summary>
	internal sealed class LogDesignerInstallerDirectoryListingAction : DirectoryListingActionBase
	{
		#region Public Properties
		
		public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Cdvp };


		public override string OutputFileName { get; } = "designer_install_directory.txt";

		/// <summary>
		/// SpecialFolder.ProgramFiles follows the bitness of the running process, so a 32-bit
		/// process on 64-bit Windows resolves to the x86 folder here.
		/// </summary>
		public override DirectoryInfo PathToList { get; } = new DirectoryInfo(Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
			"Cognex"));
	
		#endregion

		#region Construction

		public LogDesignerInstallerDirectoryListingAction()
		{
		}

		#endregion
	}
}
