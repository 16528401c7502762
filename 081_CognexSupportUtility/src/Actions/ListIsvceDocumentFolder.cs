/*
 * Writes a listing of a product folder under the user's Documents into
 * directory_documents_isvce.txt. A missing folder only produces log lines.
 */
using System;
using System.IO;

namespace Cognex.SupportUtility.Actions
{
  public class ListIsvceDocumentFolder : DirectoryListingActionBase
	{
    public override Framework.ActionInfo ActionInfo { get; } = new Framework.ActionInfo { Category = Framework.Category.Iscve };

    public override DirectoryInfo PathToList => GetDirectory(Environment.SpecialFolder.Personal, "In-Sight VC Explorer");
    public override String OutputFileName => "directory_documents_isvce.txt";
	}
}
