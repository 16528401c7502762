using System.Composition;
using Cognex.Designer.IDE.Internal;
using Cognex.SoftwareController.Common;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    /// <summary>
    /// Decides which user layouts may be used; only the advanced view is restricted.
    /// </summary>
    [Export(typeof(IUserLayoutValidator))]
    [Shared]
    public class UserLayoutValidator : IUserLayoutValidator
    {
        public bool IsLayoutSupported(IUserView view)
        {
            // the advanced view is supported when it is available, otherwise only in development mode
            if (view is AdvancedUserView)
            {
                if (SecurityFeature.IsAdvancedViewAvailable)
                {
                    return true;
                }
                // Reached only when the advanced view is not available, so development mode alone
                // decides.
                return SecurityFeature.IsDevelopmentModeAvailable;
            }

            return true;
        }
    }
}
