/*
 * Acts as the MEF-exported root of the editing resource tree, named "VisionPro". It receives the
 * register and the tool editing service through constructor injection and passes both to its one
 * child, the application resource. That child is created when the requested segment equals
 * AppResource.Key.
 */
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    [Export(typeof(IRemoteResource))]
    internal class DesignerResource : BaseResourceTree
    {
        public const string Key = "designer";

        /// <summary>
        /// The IRegister service.
        /// </summary>
        private readonly IRegister _register;

        /// <summary>
        /// The IToolEditingService service.
        /// </summary>
        private readonly IToolEditingService _toolEditingService;

        [ImportingConstructor]
        public DesignerResource(
            IRegister register,
            IToolEditingService toolEditingService)
        {
            Name = "VisionPro";
            _register = register;
            _toolEditingService = toolEditingService;
        }

        /// <summary>
        /// Only AppResource.Key produces a child; every other segment returns null.
        /// </summary>
        protected override IRemoteResource CreateChildResource(string path)
        {
            switch (path)
            {
                case string p when p == AppResource.Key:
                    return new AppResource(this, _register, _toolEditingService);
                default:
                    return null;
            }
        }
    }
}
