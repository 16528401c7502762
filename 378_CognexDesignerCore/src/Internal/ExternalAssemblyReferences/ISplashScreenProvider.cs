using System.Windows;

namespace Cognex.Designer.Core.Internal.ExternalAssemblyReferences
{
    /// <summary>
    /// The interface of the splash screen provider.
    /// </summary>
    public interface ISplashScreenProvider
    {
        /// <summary>
        /// Gets the splash screen.
        /// </summary>
        Window SplashScreen { get; }
    }
}
