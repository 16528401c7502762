/*
 * Makes VisionProUserFolders constructible through composition by passing the imported
 * ISystemInformation straight to the base constructor; it adds no behaviour of its own.
 */
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common;
using System.Composition;
using Cognex.Designer.VisionPro.Implementation;

namespace VisionProFolders
{
    internal class UserFolders : VisionProUserFolders
    {
        [ImportingConstructor]
        public UserFolders(ISystemInformation systemInformation) : base(systemInformation)
        { }
    }
}
