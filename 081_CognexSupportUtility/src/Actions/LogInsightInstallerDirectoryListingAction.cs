/*
 * Supplies a Cognex folder under the x86 Program Files, an Iscve category and an output file name
 * through overrides of DirectoryListingActionBase; only these values differ from the designer
 * listing action.
 */
namespace Cognex.SupportUtility.Actions
{
	using System;
	using System.IO;
	using Framework;

	/// <summary>
	/// Action to list the directory with the solution installer files.
	/// </summary>
	internal sealed class LogInsightInstallerDirectoryListingAction : DirectoryListingActionBase
	{
		#region Public Properties

		public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Iscve };


		public override string OutputFileName { get; } = "install_directory.txt";


		/// <summary>
		/// ProgramFilesX86 names the x86 folder whatever the process bitness, and on 32-bit Windows
		/// it gives the ordinary Program Files folder.
		/// </summary>
		public override DirectoryInfo PathToList { get; } =
		    new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Cognex"));

		#endregion

		#region Construction

		public LogInsightInstallerDirectoryListingAction()
		{
		}

		#endregion
	}
}
