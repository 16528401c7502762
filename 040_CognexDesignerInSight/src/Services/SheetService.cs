using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.InSight.Services
{
    /// <summary>
    /// The SheetService class, which holds all sheet services used by
    /// the InSight spreadsheet.
    /// </summary>
    [TypeName("SheetService")]
    public class SheetService : ProjectComponentContainerService
    {
        /// <summary>
        /// The display name of the sheets service.
        /// </summary>
        public const string DisplayName = "Sheets";

        /// <summary>
        /// Gets the name of the Sheet service.
        /// </summary>
        protected override string GetServiceName()
        {
            return DisplayName;
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            // The base class adds the child first, and only then is a standalone sheet given this
            // service as its parent. Other component types are added without a parent being set.
            base.OnAddChild(component);
            if (component is StandaloneSheet standaloneSheet)
                standaloneSheet.Parent = this;
        }
    }
}
