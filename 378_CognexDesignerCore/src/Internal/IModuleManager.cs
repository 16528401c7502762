using System;

namespace Cognex.Designer.Core.Internal
{
	using Cognex.Designer.Core.ObjectModel.Internal;

	/// <summary>
    /// Manages a list of modules to be loaded.
	/// </summary>
	public interface IModuleManager
	{
        /// <summary>
        /// Fired when all configured modules get loaded successfully.
        /// </summary>
        event EventHandler ModulesInitialized;

        /// <summary>
        /// Gets the modules activated during the current phase.
        /// </summary>
        /// <remarks>
        /// The current phase is determined by the IModuleLoader.Phase value.
        /// Before the activation of the runtime modules, this value will be identical to the
        /// enabled modules (<see cref="EnabledModules"/>).
        /// </remarks>
        AddinModule[] ActivatedModules { get; }

        /// <summary>
        /// Gets the modules enabled during the current phase.
        /// </summary>
        /// <remarks>
        /// The current phase is determined by the ModuleLoader.Phase property.
        /// </remarks>
        AddinModule[] EnabledModules { get; }
	}
}
