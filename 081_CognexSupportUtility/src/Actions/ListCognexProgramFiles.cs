/*
 * Writes a listing of a vendor folder under Program Files into directory_programfiles_cognex.txt
 * through the base listing logic. Its ActionInfo sets no category.
 */
using System;
using System.IO;

namespace Cognex.SupportUtility.Actions
{
	internal sealed class ListCognexProgramFiles : DirectoryListingActionBase
	{
    public override Framework.ActionInfo ActionInfo { get; } = new Framework.ActionInfo();
    public override String OutputFileName => "directory_programfiles_cognex.txt";
    public override DirectoryInfo PathToList => GetDirectory(Environment.SpecialFolder.ProgramFiles, @"Cognex");
  }
}
