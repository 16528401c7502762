/*
 * Stands for one registered sheet object. It answers only a case-insensitive "getSelection" post,
 * returning an empty selection array, and returns null for any other path.
 */
using System; 
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    internal class EditObjectResource : BaseResource
    {
        public EditObjectResource(string name, IRemoteResource parent)
        {
            Name = name;
            Parent = parent;
        }

        public override object Post(string path, object[] args)
        {
            if (string.Equals(path, "getSelection", StringComparison.InvariantCultureIgnoreCase))
            {
                return new CjsEditInfo[0];
            }

            return null;
        }
    }
}
