/*
 * Resolves a path segment to a tool by name inside the current tool block. It wraps the tool in a
 * CogToolResource that shares this resource's editing service, and yields null when the block has
 * no tool by that name.
 */
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Remoting;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    internal class ToolBlockGraphicsResource : BaseResourceTree
    {
        private readonly VisionProToolBlock _toolBlock;
        private readonly IToolEditingService _toolEditingService;

        protected override IRemoteResource CreateChildResource(string path)
        {
            // The tool is read from CurrentToolBlock on each lookup rather than stored.
            ICogTool tool = _toolBlock.CurrentToolBlock.Tools[path];
            if (tool == null)
            {
                return null;
            }
            return new CogToolResource(path, this, tool, _toolEditingService);
        }
    }
}
