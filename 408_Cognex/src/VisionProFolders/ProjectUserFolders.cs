/*
 * Provides VisionPro user folders via composition, passing the imported system information to the
 * base class.
 */
using System.Composition;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.Core;

namespace VisionProFolders
{
    class ProjectUserFolders : VisionProUserFolders
    {
        [ImportingConstructor]
        public ProjectUserFolders(ISystemInformation systemInformation)
            : base(systemInformation)
        {
        }
    }
}
