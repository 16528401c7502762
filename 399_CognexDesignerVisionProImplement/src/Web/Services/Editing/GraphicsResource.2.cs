/*
 * Maps a path segment to the graphics of one tool block. The segment is looked up in the register,
 * and if it names a VisionProToolBlock, a ToolBlockGraphicsResource is created for it with the
 * shared editing service. Missing names, and components of other types, give no child.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    internal class GraphicsResource : BaseResourceTree
    {
        /// <summary>
        /// Also used as this resource's name.
        /// </summary>
        public static string Key = "graphics";

        private readonly IRegister _register;
        private readonly IToolEditingService _toolEditingService;

        public GraphicsResource(
            IRemoteResource parent,
            IRegister register,
            IToolEditingService toolEditingService)
        {
            Name = Key;
            Parent = parent;
            _register = register;
            _toolEditingService = toolEditingService;
        }

        protected override IRemoteResource CreateChildResource(string path)
        {
            if (!_register.Exists(path))
            {
                return null;
            }

            // The as-cast yields null for components of any other type, which the next check turns
            // into no child.
            var toolBlock = _register.GetComponent(path) as VisionProToolBlock;
            if (toolBlock == null)
            {
                return null;
            }

            // The switch has only a default case, so every tool block path gets the same resource
            // type.
            switch (path)
            {
                default:
                    return new ToolBlockGraphicsResource(path, this, toolBlock,_toolEditingService);
            }
        }
    }
}
