/*
 * Hooks run around snippet insertion: before it with the system, and after it with the system and
 * the resulting tool.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface IEasyBuilderAddToolActions
    {
        void BeforeInsertSnippet(EasyBuilderSystem system);
        void AfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool);
    }
}
