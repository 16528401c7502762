/*
 * Resolves each path segment that exists in the register to an EditObjectResource named after it,
 * and unknown segments to null. The register is checked only for existence, not for the
 * component's type.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    internal class SheetsResource : BaseResourceTree
    {
        public static string Key = "sheets";

        private readonly IRegister _register;

        public SheetsResource(IRemoteResource parent, IRegister register)
        {
            Parent = parent;
            _register = register;
        }

        protected override IRemoteResource CreateChildResource(string path)
        {
            if (!_register.Exists(path))
            {
                return null;
            }

            return new EditObjectResource(path, this);
        }
    }
}
