
/*
 * Snippet manager that reports whether it supports a guid and builds snippets from a cell range.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface IEasyBuilderSystemSnippetMgr
    {
        bool IsSupported(System.Guid guid);
        EasyBuilderSnippet CreateSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange);
    }
}
