/*
 * Tool group membership. IsToolAllowedInGroup tells whether a tool may join, optionally testing
 * for circular references. Single and list add and remove calls change the group's children, which
 * GetChildTools reads back.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Tool group classes will implement this interface.
    /// </summary>
    public interface IEasyBuilderToolGroup
    {
        bool IsToolAllowedInGroup(EasyBuilderTool tool, bool checkForCircularReferences);

        void AddTool(EasyBuilderTool tool);

        void AddTools(List<EasyBuilderTool> tools);

        void RemoveTool(EasyBuilderTool tool);

        void RemoveTools(List<EasyBuilderTool> tools);

        List<EasyBuilderTool> GetChildTools();
    }
}
