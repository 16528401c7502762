using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Represents an action associated with a Target
    /// </summary>
    public interface ITargetAction
    {
        /// <summary>
        /// Gets the name of the target action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; }

        /// <summary>
        /// Gets the user visible display name of this target action.
        /// </summary>
        /// <value>
        /// The user visible display name of this target action.
        /// </value>
        string DisplayName { get;  }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; }

        /// <summary>
        /// Gets the unique identifier associated with this action.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        string UniqueId { get; }

        /// <summary>
        /// True if this action can be executed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsEnabled { get;  }

        /// <summary>
        /// True if this action is the default action for its parent
        /// </summary>
        bool IsDefault { get; }

        /// <summary>
        /// The required access mode for this action.
        /// </summary>
        /// <value>
        /// The type of the target access.
        /// </value>
        TargetAccessMode AccessMode { get;  }
        
        /// <summary>
        /// The 16x16 per-monitor DPI aware icon that will be displayed for this action.
        /// </summary>
        BitmapSource Icon { get; }

        /// <summary>
        /// The multi target mode that describes the expected behavior when an action is selected via  multiple targets.
        /// </summary>
        MultiTargetMode MultiTargetMode { get;  }

        /// <summary>
        /// The out-of-process action arguments being passed to the EntryPoint when the AppSpace action is Executed.
        /// </summary>
        /// <value>
        /// The arguments.
        /// </value>
        Dictionary<string, object> Arguments { get; }
    }
}
